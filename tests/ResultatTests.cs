/*
 * Feeds the Resultat window from files in the per-test folder and then calls Einlesen: test.xml
 * for text and Word, .eml files named by OUTLOOK_INBOX for mail, and a local search server behind
 * the default web proxy for the web. Treffer reads a tree root, Zeilen selects one and reads the
 * list, and Aktiviere triggers a row, whose launches are recorded by programs that Programm puts
 * on PATH.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ergebnis;
using Xunit;

namespace Holmes.Tests
{
	public class ResultatTests : Arbeitsordner
	{
		/// <summary>
		/// xUnit builds one instance per test, so each test gets a new window, disposed before the
		/// base deletes the folder.
		/// </summary>
		private Resultat fenster = new Resultat();

		public override void Dispose()
		{
			fenster.Dispose();
			base.Dispose();
		}

		/// <summary>
		/// Die Einträge unter einer der vier Wurzeln: 0 Text, 1 Word, 2 Mail, 3 Internet.
		/// </summary>
		private string[] Treffer(int wurzel)
		{
			return Feld<TreeView>(fenster, "tree").Nodes[wurzel].Nodes.Cast<TreeNode>().Select(k => k.Text).ToArray();
		}

		/// <summary>
		/// Wählt eine Wurzel aus und gibt die Zeilen der Liste zurück, ihre Spalten mit | getrennt.
		/// </summary>
		private string[] Zeilen(int wurzel)
		{
			TreeView baum = Feld<TreeView>(fenster, "tree");
			// Erst ein gezeigtes Fenster meldet die Auswahl eines Knotens.
			fenster.Show();
			baum.SelectedNode = baum.Nodes[wurzel];
			return Feld<ListView>(fenster, "liste").Items.Cast<ListViewItem>().Select(z => string.Join("|", z.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
		}

		/// <summary>
		/// Aktiviert die Zeile der Liste mit dieser Id, wie ein Doppelklick.
		/// </summary>
		private void Aktiviere(string id)
		{
			ListView liste = Feld<ListView>(fenster, "liste");
			liste.Items.Cast<ListViewItem>().First(z => z.Text == id).Focused = true;
			Rufe(liste, "OnItemActivate", EventArgs.Empty);
		}

		/// <summary>
		/// Legt einen Posteingang mit diesen Mails (Absender, Betreff, Body) an.
		/// </summary>
		private void Posteingang(params string[][] mails)
		{
			for (int i = 0; i < mails.Length; i++)
			{
				// Mail i is file i.eml with day 1i of the month, e.g. i = 2 gives day 12; the date
				// stays valid for at most ten mails.
				Datei("eingang/" + i + ".eml", "From: " + mails[i][0] + "\nSubject: " + mails[i][1] + "\nDate: 2004-03-1" + i + " 10:30\n\n" + mails[i][2]);
			}
			Environment.SetEnvironmentVariable("OUTLOOK_INBOX", Path.Combine(Ordner, "eingang"));
		}

		[Fact]
		public void Textsuche_listet_passende_Pfade_und_txt_Dateien_mit_passender_Zeile()
		{
			string pfad = Datei("watson-akten/plan.doc", "nichts");
			string zeile = Datei("notiz.TXT", "erste Zeile\nDr. WATSON schreibt\n");
			string plus = Datei("sprachen.txt", "Notizen zu C++");
			// The first path matches only by its folder name, the second by a line differing in
			// case; leer.txt must not appear.
			Index(pfad, zeile, Datei("leer.txt", "nichts"), plus);

			fenster.Einlesen("watson", true, false, false);

			Assert.Equal(new[] { pfad, zeile }, Treffer(0));
			// Eine .doc-Datei, deren Pfad passt, geht nicht noch durch Word.
			Assert.Empty(Treffer(1));
			// Zeichen wie + gelten im Begriff als Text.
			StringSucher.StringSuchen sucher = new StringSucher.StringSuchen("c++");
			// A count of 1 means only sprachen.txt matched, through its literal C++.
			Assert.Equal(1, sucher.groesse_text);
			Assert.Equal(plus, sucher.abdafuer_text);
		}

		[Fact]
		public void Wordsuche_listet_doc_und_rtf_mit_dem_Begriff()
		{
			string doc = Datei("brief.doc", "Brief an Watson");
			// Documents.Open reads RTF as plain text, so the match lies in the words and not in
			// the markup.
			string rtf = Datei("bericht.rtf", @"{\rtf1\ansi {\b Watson} im Bericht}");
			Index(doc, rtf, Datei("anders.rtf", @"{\rtf1\ansi Holmes allein}"));

			fenster.Einlesen("Watson", true, false, false);

			Assert.Equal(new[] { doc, rtf }, Treffer(1));
		}

		[Fact]
		public void Mailsuche_findet_Betreff_Body_und_Absender_und_haelt_sie_beisammen()
		{
			string[][] eingang = {
				new[] { "Mrs. Hudson", "Holmes zum Tee", "Um vier." },
				new[] { "Inspector Lestrade", "Ein neuer Fall", "Mr. Holmes, bitte kommen Sie." },
				new[] { "Sherlock Holmes", "Baker Street", "Morgen um zehn." },
				new[] { "Dr. Watson", "Notizen", "Nichts Neues." } };
			Posteingang(eingang);

			fenster.Einlesen("holmes", false, true, false);

			// Mail 0 matches by subject, mail 1 by body, mail 2 by sender and mail 3 not at all;
			// the four lists are parallel, so index i of each must belong to the mail found by its
			// subject.
			ArrayList betreff = Feld<ArrayList>(fenster, "Betreff");
			Assert.Equal(new[] { "Baker Street", "Ein neuer Fall", "Holmes zum Tee" }, Treffer(2).OrderBy(b => b));
			for (int i = 0; i < betreff.Count; i++)
			{
				int mail = Array.FindIndex(eingang, m => m[1] == (string)betreff[i]);
				Assert.Equal(eingang[mail][0], Feld<ArrayList>(fenster, "Absender")[i]);
				// Gesendet holds DateTime.ToString text, so the expectation is formatted the same
				// way under the current culture.
				Assert.Equal(DateTime.Parse("2004-03-1" + mail + " 10:30").ToString(), Feld<ArrayList>(fenster, "Gesendet")[i]);
				Assert.Equal(eingang[mail][2], Feld<ArrayList>(fenster, "Body")[i]);
			}
		}

		[Fact]
		public void Websuche_listet_die_passenden_Seiten_in_ihrer_Reihenfolge()
		{
			// The first page matches by its text, the third only by its address; hits are listed
			// without the scheme.
			Suchserver("http://www.example.org/a Holmes und Watson", "http://www.example.com/b Das Wetter", "http://www.example.net/watson Notizen");

			fenster.Einlesen("WATSON", false, false, true);

			Assert.Equal(new[] { "www.example.org/a", "www.example.net/watson" }, Treffer(3));
			// Jede Suche gibt ihre Verbindung frei, so bekommt auch die dritte noch Antwort.
			for (int i = 0; i < 2; i++) Assert.Equal(2, new WebSucher.GetGoogle("watson").groesse_web);
		}

		[Fact]
		public void Websuche_ohne_Server_gibt_keine_Treffer()
		{
			// Nothing listens on this port, so the request fails and the search must report 0
			// instead of throwing.
			System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:" + FreierPort());

			Assert.Equal(0, new WebSucher.GetGoogle("watson").groesse_web);
		}

		[Fact]
		public void Auswahl_einer_Quelle_fuellt_die_Liste_mit_ihren_Treffern()
		{
			string notiz = Datei("notiz.txt", "Watson");
			Index(notiz);
			Posteingang(new[] { "Sherlock Holmes", "Baker Street", "Lieber Watson" });
			fenster.Einlesen("watson", true, true, false);

			// Columns are id, subject, sender and received time; the id is the source letter and a
			// zero-based index.
			Assert.Equal(new[] { "m0|Baker Street|Sherlock Holmes|" + DateTime.Parse("2004-03-10 10:30") }, Zeilen(2));
			Assert.Equal(new[] { "t0|" + notiz }, Zeilen(0));
		}

		[Fact]
		public void Aktivieren_oeffnet_die_Adresse_oder_zeigt_die_Mail()
		{
			Programm("IExplore.exe");
			Suchserver("http://www.example.org/a Watson");
			Posteingang(new[] { "Sherlock Holmes", "Baker Street", "Lieber Watson" });
			fenster.Einlesen("watson", false, true, true);

			// Called only to select the root, so the list holds the row that Aktiviere looks for.
			Zeilen(3);
			Aktiviere("i0");
			Assert.Equal("www.example.org/a", Aufruf("IExplore.exe"));

			Zeilen(2);
			Aktiviere("m0");
			RichTextBox box = Feld<RichTextBox>(fenster, "Txtbox");
			// Activating a mail row shows its body in Txtbox, which the window itself hosts.
			Assert.Same(fenster, box.Parent);
			Assert.Equal("Lieber Watson", box.Text);
		}

		[Fact]
		public void Links_im_Mailtext_oeffnen_Browser_oder_Word()
		{
			Programm("IExplore.exe");
			Programm("Winword.exe");
			RichTextBox box = Feld<RichTextBox>(fenster, "Txtbox");

			// OnLinkClicked is invoked directly; the http link must reach IExplore.exe and the
			// file link Winword.exe.
			Rufe(box, "OnLinkClicked", new LinkClickedEventArgs("http://www.example.org/x"));
			Rufe(box, "OnLinkClicked", new LinkClickedEventArgs("file:///tmp/brief.doc"));

			Assert.Equal("http://www.example.org/x", Aufruf("IExplore.exe"));
			Assert.Equal("file:///tmp/brief.doc", Aufruf("Winword.exe"));
		}
	}
}
