/*
 * Builds a Hauptfenster or runs rek_Ordnerliste inside the fresh working folder from
 * Arbeitsordner, reaching private members through Feld and Rufe and reading back the test.xml that
 * the indexer writes.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace Holmes.Tests
{
	public class HauptfensterTests : Arbeitsordner
	{
		[Fact]
		public void Start_zeigt_Suchfeld_Knopf_und_Auswahl()
		{
			using (Hauptfenster fenster = new Hauptfenster())
			{
				Assert.Equal("Holmes", fenster.Text);
				// The order of fenster.Controls is compared, so adding or reordering controls
				// breaks this check.
				Assert.Equal(new[] { "Suche!", "", "Textdokumente", "E-Mails", "Internet" }, fenster.Controls.Cast<Control>().Select(c => c.Text));
				// Unter Mono zeichnet ein Knopf unter 22 Pixeln Höhe keine Beschriftung.
				Assert.True(Feld<Button>(fenster, "Start").Height >= 22);
			}
		}

		[Fact]
		public void Kurzer_Begriff_meldet_sich_und_oeffnet_kein_Ergebnis()
		{
			using (Hauptfenster fenster = new Hauptfenster())
			{
				Feld<TextBox>(fenster, "Suchbegriff").Text = "ab";
				Feld<CheckBox>(fenster, "Mailchk").Checked = true;
				string meldung = null;
				// A WinForms Timer ticks only while a message loop runs on this thread; each tick
				// reads msgbox_text from every form other than the window and closes it, so
				// Start_Click can return.
				Timer schliesser = new Timer { Interval = 200 };
				schliesser.Tick += delegate
				{
					foreach (Form offen in Application.OpenForms.Cast<Form>().ToArray())
					{
						if (offen == fenster) continue;
						meldung = Feld<string>(offen, "msgbox_text");
						offen.Close();
					}
				};
				schliesser.Start();
				Rufe(fenster, "Start_Click", fenster, System.EventArgs.Empty);
				schliesser.Stop();

				Assert.Equal("Bitte mindestenst drei Zeichen eingeben", meldung);
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Ergebnis.Resultat);
			}
		}

		[Fact]
		public void Dateiindex_schreibt_gefundene_Dateien_und_folgt_keinem_Link()
		{
			string[] gesucht = { Datei("akten/a.txt", ""), Datei("akten/b.doc", ""), Datei("akten/c.rtf", ""), Datei("akten/d.docx", "") };
			Datei("akten/e.jpg", "");
			// Files reached through this link would appear under Ordner/verweis and make the
			// comparison below fail.
			Process.Start(new ProcessStartInfo("ln", "-s " + Path.Combine(Ordner, "akten") + " " + Path.Combine(Ordner, "verweis")) { UseShellExecute = false }).WaitForExit();

			new Dateisuche.rek_Ordnerliste();

			// Entries outside Ordner are ignored, and sorting makes the check independent of the
			// order of the walk.
			string[] namen = XDocument.Load(Path.Combine(Ordner, "test.xml")).Root.Elements("Datei").Select(d => (string)d.Element("Dateiname")).ToArray();
			Assert.Equal(gesucht, namen.Where(n => n.StartsWith(Ordner)).OrderBy(n => n));
		}
	}
}
