using System;
using System.IO;
using System.Collections;
using System.Xml;






namespace Dateisuche
{
	/// <summary>
	/// Es ist eine Klasse zum Suchen von Dateien mit den Endungen .txt und .doc.
	/// </summary>
	/// 
	/// <version>15.03.04</version>
	/// <seealso cref="System.IO">Diese Klasse braucht das Package System.IO, das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Collections">Diese Klasse braucht das Package "System.Collection", das ist im .NET-Framework zu finden.</seealso>
	/// <seealso cref="System.Xml">Diese Klasse braucht das Package "System.Xml", das ist im .NET-Framework zu finden.</seealso>
	

	public class rek_Ordnerliste
	{

		/// <value>bekommt wird ein ArrayList von der Klasse Dateisuche</value>
		private ArrayList Ordnerliste = new ArrayList();

		/// <value>speichert den momentanen Ordner</value>
		private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
		


		/// <summary>
		/// Konstruktor der Klasse rek_Ordnerliste
		/// </summary>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>
		public rek_Ordnerliste()
		{
			// All drives are scanned before the file is written, so test.xml holds one combined
			// list.
			string[] drives = System.Environment.GetLogicalDrives();
			foreach (string x in drives) Sucher(x);
			// The file is rebuilt on every construction, and StringSuchen reads it from the same
			// working directory.
			XMLDateifuellen();
			
		}
		


		/// <summary>
		/// Methode, die die Ordner der Festplatte rekursiv durchläuft und alle Dateien mit der Endung .txt und .doc findet
		/// </summary>
		/// 
		/// <param name="strDirectory">bekommt einen String mit dem Ordnernamen</param>
		/// <returns>gibt keinen Wert zurück</returns>
		public void Sucher(string strDirectory)
		{
			DirectoryInfo dir = new DirectoryInfo(strDirectory);

			

			try
			{
				// The trailing asterisk also matches longer extensions, so "*.doc*" picks up .docx
				// as well. Each folder adds its txt, then doc, then rtf files, before descending
				// into subfolders.
				FileInfo[] txtFiles = dir.GetFiles("*.txt*");


				for (int i=0 ; i < txtFiles.Length; i++) Ordnerliste.Add(txtFiles[i].FullName);

				FileInfo[] docFiles = dir.GetFiles("*.doc*");


				for (int i=0 ; i < docFiles.Length; i++) Ordnerliste.Add(docFiles[i].FullName);

				FileInfo[] rtfFiles = dir.GetFiles("*.rtf*");


				for (int i=0 ; i < rtfFiles.Length; i++) Ordnerliste.Add(rtfFiles[i].FullName);


				DirectoryInfo[] subDirs = dir.GetDirectories();
		
				// Subfolders named ReinstallBackups are skipped by comparing their string form
				// case-sensitively, and so are links and junctions (ReparsePoint), which could
				// lead back into a folder above. Every other subfolder is searched recursively, so
				// the recursion is as deep as the folder tree.
				for (int i=0 ; i < subDirs.Length; i++) if(Convert.ToString(subDirs[i])!="ReinstallBackups" && (subDirs[i].Attributes & FileAttributes.ReparsePoint)==0)Sucher(subDirs[i].FullName);
			}

			catch (StackOverflowException e)
			{
				Console.WriteLine(e);
			}
		 
			catch (UnauthorizedAccessException e)
			{
				// An unreadable folder is logged and skipped together with its subfolders. Files
				// already added from that folder stay in the list.
				Console.WriteLine(e);
			}
			catch (IOException e)
			{
				Console.WriteLine(e);
			}
		}


		/// <summary>
		/// Methode, die die gefundenen Ordner in die XML-Datei eintraegt.
		/// </summary>
		/// 
		/// 
		/// <returns>gibt keinen Wert zurück</returns>
		public void XMLDateifuellen()
		{
			XmlTextWriter textWriter = null;

			try
			{
				// A null encoding makes the writer use UTF-8.
				textWriter = new XmlTextWriter(Arbeitsverzeichnis+"\\test.xml",null);

				textWriter.Formatting = Formatting.Indented;
				textWriter.Indentation = 3;

				// Create element
				textWriter.WriteStartDocument();
				textWriter.WriteComment("Diese Datei speichert die File-Suchergebnisse.");
				textWriter.WriteStartElement("data");


				for (int i=0 ; i < Ordnerliste.Count; i++)
				{
					// Each path becomes one Datei element holding a Dateiname element. The reader
					// only looks at text nodes, so these names are not checked there.
					textWriter.WriteStartElement("Datei",null);
					textWriter.WriteElementString("Dateiname",Convert.ToString(Ordnerliste[i]));
					textWriter.WriteEndElement();
				}
				textWriter.WriteEndElement();
				
				textWriter.Flush();
			}
			catch(Exception e)
			{
				// Any write failure is only logged to the console.
				Console.WriteLine(e);
			}
			finally
			{
				// The file is closed after a write failure too, so that it is not left open.
				if (textWriter != null) textWriter.Close();
			}
		}

		

	}
}
