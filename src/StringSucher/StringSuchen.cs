using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Office.Interop.Word;
using System.Windows.Forms;


namespace StringSucher
{
	/// <summary>
	/// Es ist eine Klasse zum Suchen nach übereinstimmenden Stellen in Text-Dateien
	/// </summary>
	/// 
	/// <version>15.03.04</version>
	/// <seealso cref="System.IO">Diese Klasse braucht das Package System.IO, das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Collections">Diese Klasse braucht das Package "System.Collection", das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Xml">Diese Klasse braucht das Package "System.Xml", das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Text.RegularExpressions">Diese Klasse braucht das Package "System.Text.RegularExpressions", das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Windows.Forms">Diese Klasse braucht das Package "System.Windows.Forms", das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="Microsoft.Office.Interop.Word">Diese Klasse braucht das Package "Microsoft.Office.Interop.Word", das ist im Office XP Developer zu finden.</seealso>



	public class StringSuchen
	{
		/// <value>speichert die Position im Array</value>
		private int position = 0;
		
		/// <value>Instanzierung der ArrayList für Txt</value>
		ArrayList Fundstellen_Text=new ArrayList();
		
		
		/// <value>Instanzierung der ArrayList für Doc</value>
		ArrayList Fundstellen_Word=new ArrayList();


		/// <summary>
		/// Konstruktor der Klasse StringSuchen
		/// </summary>
		/// 
		/// <param name="suchbegriff">bekommt einen String mit dem Suchbegriff zum Durchsuchen</param>
		/// <returns>gibt keinen Wert zurück</returns>

		public StringSuchen(string suchbegriff)
		{
			string Arbeitsverzeichnis = Directory.GetCurrentDirectory();

			XmlTextReader reader = new XmlTextReader(Arbeitsverzeichnis+"\\test.xml");
			// A null resolver stops the reader from fetching external resources.
			reader.XmlResolver = null;
			
			// The term is escaped, so it is matched as plain text, case-insensitively.
			Regex suchstring = new Regex(Regex.Escape(suchbegriff),RegexOptions.IgnoreCase);

			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					// Only text nodes are checked, and these are the Dateiname values. The header
					// comment and the indentation whitespace are other node types.
					case XmlNodeType.Text:

						Match pfad = suchstring.Match(reader.Value);

						// A path that matches the term counts as a text hit whatever its
						// extension. A .doc file with a matching path therefore lands in the text
						// list, and its content is never opened.
						if(pfad.Success)
						{
							Fundstellen_Text.Add(reader.Value);
						}

						else
						{
					
							// The last three characters are compared case-insensitively, so
							// "Notes.TXT" qualifies.
							if(String.Compare(reader.Value, reader.Value.Length-3, "txt",0, 3, true) == 0)
							{
								try
								{
									StreamReader txt =File.OpenText(reader.Value);

									string input_text = null;

									int treffer_text = 0;

									while((input_text=txt.ReadLine())!=null)
									{
										Match inhalt_txt = suchstring.Match(input_text);

										if(inhalt_txt.Success)
										{
											treffer_text++;
										}


									}

									// A file is listed once, however many of its lines match.
									if (treffer_text>0) Fundstellen_Text.Add(reader.Value);


									txt.Close();

								}
								catch(Exception e)
								{
									Console.WriteLine(e);
								}
							}

							// Only paths whose last three characters are doc or rtf reach Word. A
							// path ending in docx ends in "ocx", so it is listed only when its
							// path matches.
							if((String.Compare(reader.Value, reader.Value.Length-3, "doc",0, 3, true) == 0) || (String.Compare(reader.Value, reader.Value.Length-3, "rtf",0, 3, true) == 0))
							{
								try
								{
																	
									//Programmierung der Documentesuche

									Microsoft.Office.Interop.Word.Application pruefer = new ApplicationClass();
									pruefer.Visible = false;

									
									object datei_oeffnen = reader.Value;
									object parameter_false = false;
									object parameter_true = true;
									object missing = System.Reflection.Missing.Value;
									object leer = string.Empty;


									// The arguments in order are: ConfirmConversions false,
									// ReadOnly true, AddToRecentFiles false, Visible true, and
									// NoEncodingDialog false. Every other argument is left
									// missing.
									Microsoft.Office.Interop.Word.Document Worddatei =pruefer.Documents.Open(ref datei_oeffnen, ref parameter_false, ref parameter_true, ref   parameter_false, ref missing, ref missing, ref   missing, ref missing, ref missing, ref missing, ref   missing, ref parameter_true, ref missing, ref missing, ref parameter_false);
									// The document text is read through the clipboard: the whole
									// story is selected and copied, then taken back as plain text.
									// This replaces the user's clipboard contents and needs an STA
									// thread.
									Worddatei.ActiveWindow.Selection.WholeStory();
									Worddatei.ActiveWindow.Selection.Copy();
									IDataObject pastedata = Clipboard.GetDataObject();
									string text_doc = pastedata.GetData(DataFormats.Text).ToString();

									
									Match inhalt_doc = suchstring.Match(text_doc);

									

									if(inhalt_doc.Success)
									{
										Fundstellen_Word.Add (datei_oeffnen);

									}

									// The clipboard is cleared after each document.
									Clipboard.SetDataObject(string.Empty, false);
									
									pruefer.Application.Quit(ref missing, ref missing, ref missing);
								}

								catch (Exception e)
								{
									Console.WriteLine(e);
								}
							}
						}
						break;
				}
			}

			reader.Close();
		}




		/// <summary>
		/// Ist ein public Wert für die Längeund wird verwendet um den Array auszulesen.
		/// </summary>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>
		
		public int zaehler
		{
			// This is one cursor shared by the text list and the Word list.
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
		/// Gibt den Pfad der des betreffenden Arrayelements zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen String mit der Dateilocation des betreffenden Arrayelements zurück</returns>
		public string abdafuer_text
		{
			get
			{
				return Convert.ToString(Fundstellen_Text[position]);
			}
		}

		/// <summary>
		/// Gibt die Größe der Arrays zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen Integer mit der Größe der Arrays zurück</returns>
		public int groesse_text
		{
			get
			{
				return Fundstellen_Text.Count;
			}
		}

		/// <summary>
		/// Gibt den Pfad der des betreffenden Arrayelements zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen String mit der Dateilocation des betreffenden Arrayelements zurück</returns>
		public string abdafuer_word
		{
			get
			{
				return Convert.ToString(Fundstellen_Word[position]);
			}
		}

		/// <summary>
		/// Gibt die Größe der Arrays zurück.
		/// </summary>
		/// 
		/// <returns>gibt einen Integer mit der Größe der Arrays zurück</returns>
		public int groesse_word
		{
			get
			{
				return Fundstellen_Word.Count;
			}
		}
	}

	
}
