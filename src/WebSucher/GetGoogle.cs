using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections;


namespace WebSucher
{
	/// <summary>
	/// Es ist eine Klasse zum schreiben einer get-Anfrage an Google und um die Ergebnisse in eine ArrayList zu schreiben
	/// </summary>
	/// 
	/// <version>15.03.04</version>
	/// <seealso cref="System.Net">Diese Klasse braucht das Package System.Net, das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Collections">Diese Klasse braucht das Package "System.Collection", das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.IO">Diese Klasse braucht das Package "System.IO", das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Text.RegularExpressions">Diese Klasse braucht das Package "System.Text.RegularExpressions", das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Text">Diese Klasse braucht das Package "System.Text", das ist im .NET-Framework zu finden.</seealso>



	public class GetGoogle
	{

		/// <value>speichert die Position im Array</value>
		private int position = 0;


		/// <value>speichert den Pfad zu dem Verzeichnis, in dem das Holmes-Programm liegt</value>
		private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
		
		/// <value>instanziert der ArrayList für die Suchergebnisse</value>
		ArrayList WebTreffer=new ArrayList();


		/// <summary>
		/// Konstruktor der Klasse GetGoogle
		/// </summary>
		/// 
		/// <param name="suchbegriff">bekommt einen String mit dem Suchbegriff zum Durchsuchen</param>
		/// <returns>gibt keinen Wert zurück</returns>
		public GetGoogle(string suchbegriff)
		{
			WebResponse answer = null;

			try
			{
					
				// The term is percent-encoded so that spaces or "&" cannot split the query. For
				// example, "a b" becomes "a%20b".
				string adresse =  "http://www.google.de/search?q="+Uri.EscapeDataString(suchbegriff)+ "&ie=UTF-8&oe=UTF-8&hl=de&btnG=Google+Suche&meta=";

				// UTF-8 decoding matches the oe=UTF-8 output requested in the query.
				Encoding enc = System.Text.Encoding.GetEncoding("utf-8");

				WebRequest req = WebRequest.Create(adresse);


				answer = req.GetResponse();


				StreamReader readStream = new StreamReader (answer.GetResponseStream(),enc);

				string input_text;

				string muster;
				


				// Input is read line by line. A hit is taken only when the marker and the next ">"
				// are on the same line, and only the first marker on a line is used.
				for(input_text=readStream.ReadLine(); input_text != null ; input_text=readStream.ReadLine())
				{
					// Regex.Escape makes the marker match literally.
					muster = Regex.Escape("<p class=g><");

					Regex stringpruefer = new Regex(muster);

					Match uebereinstimmung = stringpruefer.Match(input_text);
					
					if (uebereinstimmung.Success)
					{

						// Everything up to a fixed offset past the first marker is dropped. If
						// fewer characters remain, Remove throws and the catch ends the scan.
						input_text = input_text.Remove(0,input_text.IndexOf("<p class=g><")+26);

						// If no ">" follows, IndexOf returns -1 and Substring throws, which ends
						// the scan with the hits found so far.
						input_text = input_text.Substring(0, input_text.IndexOf(">"));

						WebTreffer.Add(input_text);


					}
				
				}
			}	

			catch(Exception r)
			{
				// Network failures also end up here. WebTreffer may then be empty, and groesse_web
				// is 0.
				Console.WriteLine(r);

			}
			finally
			{
				// Closing the answer also closes its stream and frees the connection for the
				// next search.
				if (answer != null) answer.Close();
			}
		}



		/// <summary>
		/// Ist ein public Wert für die Längeund wird verwendet um den Array auszulesen.
		/// </summary>
		/// 
		/// <param name="zaehler">arrayposition</param>
		/// <returns>gibt keinen Wert zurück</returns>
		public int zaehler
		{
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
		/// Gibt den Pfad zur Webseite des betreffenden Arrayelements zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen String mit der Webseiten-Adresse des betreffenden Arrayelements zurück</returns>
		public string abdafuer_web
		{
			get
			{
				return Convert.ToString(WebTreffer[position]);
			}
		}


		/// <summary>
		/// Gibt die Größe des Arrays zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen Integer mit der Größe der Arrays zurück</returns>
		public int groesse_web
		{
			get
			{
				return WebTreffer.Count;
			}
		}
		

	}
}
