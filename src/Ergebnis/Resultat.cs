using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Ergebnis
{
	/// <summary>
	/// Das ist die Ausgabe-Form
	/// </summary>
	/// 
	/// <version>15.03.04</version>
	
	
	public class Resultat : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox Txtbox;
		private System.Windows.Forms.TreeView tree;
		private System.Windows.Forms.ListView liste;
		private System.Windows.Forms.ColumnHeader columnHeader_id;
		private System.Windows.Forms.ColumnHeader columnHeader_betreff;
		private System.Windows.Forms.ColumnHeader columnHeader_sender;
		private System.Windows.Forms.ColumnHeader columnHeader_datum;
		private System.Windows.Forms.ColumnHeader columnHeader_Name;

		/// <summary>
		/// Die erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <value>bekommt wird als ArrayList von der Klasse StringSucher mit allen Textdateien gefuellt.</value>
		ArrayList text = new ArrayList();

		/// <value>bekommt wird als ArrayList von der Klasse StringSucher mit allen Word-Dokumenten gefuellt.</value>
		ArrayList docs = new ArrayList();

		/// <value>bekommt wird als ArrayList von der Klasse GetGoogle mit allen Web-Ergebnissen gefuellt.</value>
		ArrayList Internet = new ArrayList();

		/// <value>bekommt wird als ArrayList von der Klasse MailSuchen mit allen Betreffen gefuellt.</value>
		ArrayList Betreff = new ArrayList();

		/// <value>bekommt wird als ArrayList von der Klasse MailSuchen mit allen Sendezeiten gefuellt.</value>
		ArrayList Gesendet = new ArrayList();

		/// <value>bekommt wird als ArrayList von der Klasse MailSuchen mit allen Absendern gefuellt.</value>
		ArrayList Absender = new ArrayList();

		/// <value>bekommt wird als ArrayList von der Klasse MailSuchen mit allen Massagebodys gefuellt.</value>
		ArrayList Body = new ArrayList();

		/// <value>Variable, die für die Anzahl der Treffer oder die Position in der Arraylist-Klasse verwendet wird.</value>
		private int position = 0;


		/// <summary>
		/// Konstruktor der Klasse Resultat
		/// </summary>
		/// 
		///<returns>gibt keinen Wert zurück</returns>
		public Resultat()
		{
			InitializeComponent();
			
		}
		
		

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		/// 
		///<returns>gibt keinen Wert zurück</returns>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			Txtbox = new System.Windows.Forms.RichTextBox();
			columnHeader_id = new System.Windows.Forms.ColumnHeader();
			columnHeader_betreff = new System.Windows.Forms.ColumnHeader();
			columnHeader_sender = new System.Windows.Forms.ColumnHeader();
			columnHeader_datum = new System.Windows.Forms.ColumnHeader();
			columnHeader_Name = new System.Windows.Forms.ColumnHeader();
			tree = new System.Windows.Forms.TreeView();
			liste = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// Txtbox
			// 
			this.Txtbox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Txtbox.Location = new System.Drawing.Point(0, 300);
			this.Txtbox.Name = "Txtbox";
			this.Txtbox.Size = new System.Drawing.Size(290, 300);
			this.Txtbox.TabIndex = 0;
			this.Txtbox.Text = "";
			this.Txtbox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.Txtbox_LinkClicked);
			// 
			// columnHeader_id
			// 
			this.columnHeader_id.Text = "ID";
			this.columnHeader_id.Width = 30;
			// 
			// columnHeader_betreff
			// 
			this.columnHeader_betreff.Text = "Betreff";
			this.columnHeader_betreff.Width = 240;
			// 
			// columnHeader_sender
			// 
			this.columnHeader_sender.Text = "Absender";
			this.columnHeader_sender.Width = 140;
			// 
			// columnHeader_datum
			// 
			this.columnHeader_datum.Text = "Datum";
			this.columnHeader_datum.Width = 70;
			// 
			// columnHeader_Name
			// 
			this.columnHeader_Name.Text = "Dateiname";
			this.columnHeader_Name.Width = 300;
			// 
			// tree
			// 
			this.tree.Dock = System.Windows.Forms.DockStyle.Left;
			this.tree.ShowPlusMinus = false;
			this.tree.HotTracking = true;
			this.tree.ImageIndex = -1;
			this.tree.Location = new System.Drawing.Point(0, 0);
			this.tree.Name = "tree";
			this.tree.SelectedImageIndex = -1;
			this.tree.Size = new System.Drawing.Size(290, 300);
			this.tree.TabIndex = 0;
			this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			// 
			// liste
			// 
			this.liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				   this.columnHeader_id,
																				   this.columnHeader_betreff,
																				   this.columnHeader_sender,
																				   this.columnHeader_datum});
			this.liste.Dock = System.Windows.Forms.DockStyle.Right;
			this.liste.Location = new System.Drawing.Point(302, 0);
			this.liste.Name = "liste";
			this.liste.Size = new System.Drawing.Size(490, 566);
			this.liste.TabIndex = 1;
			this.liste.View = System.Windows.Forms.View.Details;
			this.liste.ItemActivate += new System.EventHandler(this.liste_ItemActivate);
			// 
			// Resultat
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.tree);
			this.Controls.Add(this.liste);
			this.Name = "Resultat";
			this.Text = "Resultat";
			this.Load += new System.EventHandler(this.Resultat_Load);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Die Methode zum Initialisieren des Fensters Resultat
		/// </summary>
		/// <param name="sender">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// <param name="e">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>
		private void Resultat_Load(object sender, System.EventArgs e)
		{
		
		}


		/// <summary>
		/// Die Methode zum Einlesen der Suchergebnisse in die Treeview
		/// </summary>
		/// <param name="Suchbegriff">nimmt den Suchbegriff von der Klasse Hauptfenster entgegen</param>
		/// <param name="txtsuche">nimmt den Wert der Checkbox für txt-Dateien entgegen</param>
		/// <param name="mailsuche">nimmt den Wert der Checkbox für Mails entgegen</param>
		/// <param name="websuche">nimmt den Wert der Checkbox fuer das Internet entgegen</param>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>

		public void Einlesen (string Suchbegriff, bool txtsuche, bool mailsuche, bool websuche)
		{
			// The order of these roots fixes their indexes: 0 text, 1 Word, 2 Mail, 3 Internet.
			// The loops below add children by index, and tree_AfterSelect matches the captions by
			// text. Each call adds four more roots, so this runs once per window.
			tree.Nodes.Add(new TreeNode("Text-Dateien"));
			tree.Nodes.Add(new TreeNode("Word-Dokumente"));
			tree.Nodes.Add(new TreeNode("Mail"));
			tree.Nodes.Add(new TreeNode("Internet"));
			tree.BeginUpdate();


			
			
			int anzahl_txt, anzahl_doc, anzahl_mail, anzahl_internet;

			if (txtsuche == true)
			{

				//Textdateien
			
				StringSucher.StringSuchen txtdatei = new StringSucher.StringSuchen(Suchbegriff);


				// StringSuchen does its whole search in its constructor, so these counts are final
				// here.
				anzahl_txt = txtdatei.groesse_text;
				anzahl_doc = txtdatei.groesse_word;

				for (int x=0 ; x < anzahl_txt; x++)
				{
					// The searchers work as a cursor: zaehler must be set before each abdafuer
					// read, and the read returns the entry at that index.
					txtdatei.zaehler = x;
					tree.Nodes[0].Nodes.Add(new TreeNode(txtdatei.abdafuer_text));
					text.Add (txtdatei.abdafuer_text);
				}
			
				//Worddateien

				for (int x=0 ; x < anzahl_doc; x++)
				{
					txtdatei.zaehler = x;
					tree.Nodes[1].Nodes.Add(new TreeNode(txtdatei.abdafuer_word));
					docs.Add (txtdatei.abdafuer_word);
				}
			}

			
			
			if (mailsuche == true)
			{

				//MailSucher


				MailSucher.MailSuchen mails = new MailSucher.MailSuchen(Suchbegriff);

				anzahl_mail = mails.groesse_mail;

				for (int x=0 ; x < anzahl_mail; x++)
				{
					// Betreff, Gesendet, Body and Absender are filled at the same index, so entry
					// n in each belongs to the same mail. The "m" row ids and the Absender and
					// Gesendet lookups rely on this.
					mails.zaehler = x;
					tree.Nodes[2].Nodes.Add(new TreeNode(mails.abdafuer_mail_betreff));
					Betreff. Add (mails.abdafuer_mail_betreff);
					Gesendet.Add (mails.abdafuer_mail_gesendet);
					Body.Add (mails.abdafuer_mail_body);
					Absender.Add(mails.abdafuer_mail_absender);
				}

			}


			if (websuche == true)
			{

				//Internet
				WebSucher.GetGoogle web = new WebSucher.GetGoogle(Suchbegriff); 

				anzahl_internet = web.groesse_web;

				for (int x=0 ; x < anzahl_internet; x++)
				{
					web.zaehler = x;
					tree.Nodes[3].Nodes.Add(new TreeNode(web.abdafuer_web));
					Internet.Add(web.abdafuer_web);
				}

			}



			tree.EndUpdate();
			
		}
		

		




		#region Ereignisbehandlung

		/// <summary>
		/// Event, wenn ein Link in die RichtTextBox angeklickt wird
		/// </summary>
		/// <param name="sender">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// <param name="e">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>

		private void Txtbox_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{

			if(e.LinkText.Substring(0,2)=="fi") Process.Start( "Winword.exe", e.LinkText );
			
			if(e.LinkText.Substring(0,2)=="ht") Process.Start( "IExplore.exe", e.LinkText );
			
		}
		

		/// <summary>
		/// Event, wenn ein Knoten in der Treeview ausgewählt wird
		/// </summary>
		/// <param name="sender">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// <param name="e">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>

		private void tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Only a node whose text equals one of the four captions changes the list. Any child
			// node with that exact text takes the same branch.
			switch (e.Node.Text)
			{
				case "Text-Dateien":

					// Removing the mail text box hides any body shown before. Remove does nothing
					// when the box is not present.
					this.Controls.Remove(Txtbox);
					liste.Items.Clear();
					liste.Columns.Clear();
					liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					columnHeader_id,
																					columnHeader_Name});
					position = 0;

					
					foreach (string prgZeile in text) 
					{
						// The id is a source letter (t, w, m or i) followed by the index in that
						// source's list. For example, "m3" is the fourth mail, and
						// liste_ItemActivate decodes this format.
						ListViewItem item1 = new ListViewItem("t"+Convert.ToString(position));
						item1.SubItems.Add(prgZeile);
						liste.Items.Add(item1);
						position++;
					}

					break;

				case "Word-Dokumente":

					this.Controls.Remove(Txtbox);
					liste.Items.Clear();
					liste.Columns.Clear();
					liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
					columnHeader_id,
					columnHeader_Name});

					position = 0;

					foreach (string prgZeile in docs) 
					{
						ListViewItem item2 = new ListViewItem("w"+Convert.ToString(position));
						item2.SubItems.Add(prgZeile);
						liste.Items.Add(item2);
						position++;
					}

					break;
					
					
				case "Mail":

					this.Controls.Remove(Txtbox);
					liste.Items.Clear();
					liste.Columns.Clear();
					liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					columnHeader_id,
																					columnHeader_betreff,
																					columnHeader_sender,
																					columnHeader_datum});
					position = 0;

					foreach (string prgZeile in Betreff) 
					{
						ListViewItem item3 = new ListViewItem("m"+Convert.ToString(position));
						item3.SubItems.Add(prgZeile);
						// Absender and Gesendet are read at the row's index, so they must be at
						// least as long as Betreff.
						item3.SubItems.Add(Convert.ToString(Absender[position]));
						item3.SubItems.Add(Convert.ToString(Gesendet[position]));
						liste.Items.Add(item3);
						position++;
					}


					break;

				case "Internet":

					this.Controls.Remove(Txtbox);
					liste.Items.Clear();
					liste.Columns.Clear();
					liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
					columnHeader_id,
					columnHeader_Name});

					position = 0;

					foreach (string prgZeile in Internet) 
					{
						ListViewItem item4 = new ListViewItem("i"+Convert.ToString(position));
						item4.SubItems.Add(prgZeile);
						liste.Items.Add(item4);
						position++;
					}

					break;

			}
			
		}







		/// <summary>
		/// Event, wenn ein Element der Listview aktiviert wird
		/// </summary>
		/// <param name="sender">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// <param name="e">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>
		private void liste_ItemActivate(object sender, System.EventArgs e)
		{
			// The first character of the id selects the action, and SubItems[1] holds the path or
			// URL.
			switch (liste.FocusedItem.Text.Substring(0,1))
			{
				case "i":

					try
					{
						// Web hits open in Internet Explorer by name. Files open with the program
						// the shell associates with them.
						Process.Start( "IExplore.exe", liste.FocusedItem.SubItems[1].Text);
					}
					catch(Exception q)
					{
						Console.WriteLine(q);
					}

					break;

				case "t":

					try
					{
						Process.Start(liste.FocusedItem.SubItems[1].Text);
					}
					catch(Exception q)
					{
						Console.WriteLine(q);
					}
					
					break;

				case "w":

					try
					{
						Process.Start(liste.FocusedItem.SubItems[1].Text);
					}
					catch(Exception q)
					{
						Console.WriteLine(q);
					}
					
					break;

				case "m":

					int z=0;
					string mus;

					mus=liste.FocusedItem.Text.Remove(0,1);

					// For example, "m12" becomes "12" and then 12. Convert.ToInt16 throws an
					// OverflowException for ids above 32767.
					z=Convert.ToInt16(mus);

					this.Controls.Remove(Txtbox);
					// Removing before adding leaves exactly one copy of the box, whether or not a
					// mail was shown before. The box is created in InitializeComponent but only
					// added here.
					this.Controls.Add(Txtbox);
					Txtbox.Clear();
					Txtbox.AppendText(Convert.ToString(Body[z]));
					
					break;
					
				default:
					break;
			}
		}

		#endregion



	}
}
