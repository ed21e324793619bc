using System;
using System.Collections;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Outlook;

namespace MailSucher
{
	/// <summary>
	/// Es ist eine Klasse zum Suchen nach übereinstimmenden Stellen in Mails
	/// </summary>
	/// 
	/// <version>15.03.04</version>
	/// <seealso cref="Microsoft.Office.Interop.Outlook">Diese Klasse braucht das Package Microsoft.Office.Interop.Outlook, das ist im Microsoft Office Development Kit zu finden.</seealso>
	/// <seealso cref="System.Collections">Diese Klasse braucht das Package "System.Collection", das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Text.RegularExpressions">Diese Klasse braucht das Package "System.Text.RegularExpressions", das ist im .NET-Framework zu finden.</seealso>

	public class MailSuchen
	{

		/// <value>speichert die Position im Array</value>
		private int position = 0;
		

		/// <value>Instanzierung einer ArrayList für die Betreffe</value>
		ArrayList Fundstellen_Mail_Betreff = new ArrayList();

		/// <value>Instanzierung einer ArrayList für die Sendezeit</value>
		ArrayList Fundstellen_Mail_Gesendet = new ArrayList();

		/// <value>Instanzierung einer ArrayList für die Absender</value>
		ArrayList Fundstellen_Mail_Absender = new ArrayList();

		/// <value>Instanzierung einer ArrayList für den Mailbody</value>
		ArrayList Fundstellen_Mail_Body = new ArrayList();
	

		/// <value>Verweise auf den Outlook-Namespace und den Posteingang</value>
		private _NameSpace oNameSpace;
		private MAPIFolder oInboxFolder;

		/// <summary>
		/// Konstruktor der Klasse MailSuchen
		/// </summary>
		/// 
		/// <param name="suchbegriff">bekommt einen String mit dem Suchbegriff zum Durchsuchen</param>
		/// <returns>gibt keinen Wert zurück</returns>
		public MailSuchen(string suchbegriff)
		{
			try
			{
			
				// The term is escaped, so characters such as "." or "(" are matched as plain text,
				// case-insensitively.
				Regex suchstring = new Regex(Regex.Escape(suchbegriff),RegexOptions.IgnoreCase);
		
				Application mails = new ApplicationClass();


				oNameSpace = mails.GetNamespace("MAPI");


				// The empty profile and password with showDialog false and newSession false reuse
				// the current Outlook session without prompting.
				oNameSpace.Logon(null, null, false, false);


				oInboxFolder = oNameSpace.GetDefaultFolder(OlDefaultFolders.olFolderInbox);


				// Every inbox item is cast to MailItem. If a cast throws, the catch below ends the
				// scan and keeps the hits found so far.
				foreach (MailItem oMsg in oInboxFolder.Items)
				{


					// Match throws on null input, so an empty body or subject is replaced by a
					// single space first. SenderName cannot be set, so a missing one is matched as
					// a space.
					if (oMsg.Body == null) oMsg.Body = " ";
					if (oMsg.Subject == null) oMsg.Subject = " ";


					Match body = suchstring.Match(oMsg.Body);
					Match subject = suchstring.Match(oMsg.Subject);
					Match sender = suchstring.Match(oMsg.SenderName ?? " ");


					if (body.Success || subject.Success || sender.Success)
					{
						Console.WriteLine("********************************************");
						Console.WriteLine("Betreff: " + oMsg.Subject);
						Console.WriteLine("Datum: " + oMsg.ReceivedTime);
						Console.WriteLine("Absender: " + oMsg.SenderName);
						Console.WriteLine("********************************************");



						// All four lists grow together and stay the same length. That is why
						// groesse_mail can count Betreff alone.
						Fundstellen_Mail_Betreff.Add(oMsg.Subject);
						// ReceivedTime is stored as a DateTime and turned into text only when
						// abdafuer_mail_gesendet reads it.
						Fundstellen_Mail_Gesendet.Add(oMsg.ReceivedTime);
						Fundstellen_Mail_Absender.Add(oMsg.SenderName);
						Fundstellen_Mail_Body.Add(oMsg.Body);
					}
				}

			}
			catch(System.Exception e)
			{
				// Any failure ends the scan, and the hits gathered so far stay readable.
				Console.WriteLine(e);

			}
		}
		



		/// <summary>
		/// Ist ein public Wert für die Längeund wird verwendet um den Array auszulesen.
		/// </summary>
		/// 
		/// <param name="zaehler">bekommt den wert zum hochzählen</param>
		/// <returns>gibt keinen Wert zurück</returns>
		public int zaehler
		{
			// This is one cursor shared by all four lists. An index outside 0..groesse_mail-1
			// makes the readers throw.
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}
		

		/// <summary>
		/// Gibt den Betreff des betreffenden Arrayelements zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen String den Betreff des betreffenden Arrayelements zurück</returns>
		public string abdafuer_mail_betreff
		{
			get
			{
				return Convert.ToString(Fundstellen_Mail_Betreff[position]);
			}
		}


		/// <summary>
		/// Gibt den Sendezeitpunkt des betreffenden Arrayelements zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen String den Sendezeitpunkt des betreffenden Arrayelements zurück</returns>
		public string abdafuer_mail_gesendet
		{
			get
			{
				return Convert.ToString(Fundstellen_Mail_Gesendet[position]);
			}
		}


		/// <summary>
		/// Gibt den Absender des betreffenden Arrayelements zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen String den Absender des betreffenden Arrayelements zurück</returns>
		public string abdafuer_mail_absender
		{
			get
			{
				return Convert.ToString(Fundstellen_Mail_Absender[position]);
			}
		}


		/// <summary>
		/// Gibt den Body der des betreffenden Arrayelements zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen String den Body der des betreffenden Arrayelements zurück</returns>
		public string abdafuer_mail_body
		{
			get
			{
				return Convert.ToString(Fundstellen_Mail_Body[position]);
			}
		}


		/// <summary>
		/// Gibt die Größe der Arrays zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen Integer mit der Größe der Arrays zurück</returns>
		public int groesse_mail
		{
			get
			{
				return Fundstellen_Mail_Betreff.Count;
			}
		}

	}
}
