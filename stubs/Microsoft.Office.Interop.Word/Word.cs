// Stand-in für die Interop-Assembly von Word: Word selbst läuft hier nicht. Sie hält nur, was
// StringSuchen aufruft, und liest die Datei selbst.
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Die Word-Anwendung
	/// </summary>
	public interface Application
	{
		bool Visible { get; set; }
		Documents Documents { get; }
		Application Application { get; }
		void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}

	public class ApplicationClass : Application
	{
		public bool Visible { get; set; }
		public Documents Documents { get; } = new Documents();
		public Application Application { get { return this; } }
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
	}

	public class Documents
	{
		/// <summary>
		/// Öffnet die Datei, die das erste Argument nennt; die übrigen Argumente gelten hier nichts.
		/// </summary>
		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog)
		{
			string datei = (string)FileName;
			string text = File.ReadAllText(datei);

			// Eine .rtf-Datei geht durch eine RichTextBox, damit ihr Text und nicht ihr Markup gilt.
			if (datei.ToLower().EndsWith(".rtf"))
			{
				using (RichTextBox box = new RichTextBox())
				{
					box.Rtf = text;
					text = box.Text;
				}
			}
			return new Document(text);
		}
	}

	public class Document
	{
		public Window ActiveWindow { get; }

		public Document(string text)
		{
			ActiveWindow = new Window(text);
		}
	}

	public class Window
	{
		public Selection Selection { get; }

		public Window(string text)
		{
			Selection = new Selection(text);
		}
	}

	public class Selection
	{
		private string dokumenttext;
		private string markiert = string.Empty;

		public Selection(string text)
		{
			dokumenttext = text;
		}

		public void WholeStory()
		{
			markiert = dokumenttext;
		}

		/// <summary>
		/// Legt den markierten Text als Text in die Zwischenablage.
		/// </summary>
		public void Copy()
		{
			Clipboard.SetDataObject(markiert, false);
		}
	}
}
