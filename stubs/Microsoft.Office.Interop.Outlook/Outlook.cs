// Stand-in für die Interop-Assembly von Outlook: Outlook selbst läuft hier nicht. Sie hält nur,
// was MailSuchen aufruft. Der Posteingang ist der Ordner, den die Umgebungsvariable
// OUTLOOK_INBOX nennt, eine Mail je Datei (*.eml): Kopfzeilen From:, Subject: und Date:, eine
// Leerzeile, dann der Body.
using System;
using System.Collections;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlDefaultFolders
	{
		olFolderInbox = 6
	}

	/// <summary>
	/// Die Outlook-Anwendung
	/// </summary>
	public interface Application
	{
		_NameSpace GetNamespace(string Type);
	}

	public class ApplicationClass : Application
	{
		public _NameSpace GetNamespace(string Type)
		{
			return new _NameSpace();
		}
	}

	public class _NameSpace
	{
		public void Logon(object Profile, object Password, object ShowDialog, object NewSession) { }

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			return new MAPIFolder(Environment.GetEnvironmentVariable("OUTLOOK_INBOX"));
		}
	}

	public class MAPIFolder
	{
		private string ordner;

		public MAPIFolder(string pfad)
		{
			ordner = pfad;
		}

		/// <summary>
		/// Eine MailItem je *.eml-Datei des Ordners
		/// </summary>
		public IEnumerable Items
		{
			get
			{
				ArrayList mails = new ArrayList();
				foreach (string datei in Directory.GetFiles(ordner, "*.eml")) mails.Add(new MailItem(datei));
				return mails;
			}
		}
	}

	public class MailItem
	{
		public string Body { get; set; }
		public string Subject { get; set; }
		public string SenderName { get; }
		public DateTime ReceivedTime { get; }

		public MailItem(string datei)
		{
			StreamReader leser = File.OpenText(datei);
			string zeile;

			// Die Kopfzeilen enden mit der ersten Leerzeile; der Rest ist der Body.
			while (!string.IsNullOrEmpty(zeile = leser.ReadLine()))
			{
				int doppelpunkt = zeile.IndexOf(':');
				if (doppelpunkt < 0) continue;
				string wert = zeile.Substring(doppelpunkt + 1).Trim();

				switch (zeile.Substring(0, doppelpunkt).ToLower())
				{
					case "from": SenderName = wert; break;
					case "subject": Subject = wert; break;
					case "date": ReceivedTime = DateTime.Parse(wert); break;
				}
			}
			Body = leser.ReadToEnd();
			leser.Close();
		}
	}
}
