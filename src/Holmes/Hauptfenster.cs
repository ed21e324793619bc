using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;





namespace Holmes
{
	/// <summary>
	/// Dies ist das Holmesfenster
	/// </summary>
	/// 
	/// <version>15.03.04</version>
	
	
	public class Hauptfenster : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox Suchbegriff;
		private System.Windows.Forms.Button Start;
		private System.Windows.Forms.CheckBox Textchk;
		private System.Windows.Forms.CheckBox Mailchk;
		private System.Windows.Forms.CheckBox Webchk;
		

		/// <summary>
		/// Die erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Hauptfenster()
		{
  
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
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
			//
			// Hauptfenster
			//
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(300, 200);
			Name = "Hauptfenster";
			Text = "Holmes";
			Load += new System.EventHandler(Hauptfenster_Load);

			//
			// Suchbegriff
			//
			Suchbegriff = new System.Windows.Forms.TextBox();
			Suchbegriff.Size = new System.Drawing.Size(100, 20);
			Suchbegriff.Location = new Point(10,10);

			//
			// Start
			//
			Start = new System.Windows.Forms.Button();
			Start.Text = "Suche!";
			Start.Size = new System.Drawing.Size(70, 23);
			Start.Location = new Point(120,10);
			Start.Click += new System.EventHandler(Start_Click);

			//
			// Textchk
			//
			Textchk = new System.Windows.Forms.CheckBox();
			Textchk.Appearance = System.Windows.Forms.Appearance.Normal;
			Textchk.Location = new Point(10,50);
			Textchk.Checked = false;
			Textchk.Text = "Textdokumente";

			//
			// Mailchk
			//
			Mailchk = new System.Windows.Forms.CheckBox();
			Mailchk.Appearance = System.Windows.Forms.Appearance.Normal;
			Mailchk.Location = new Point(10,70);
			Mailchk.Checked = false;
			Mailchk.Text = "E-Mails";

			//
			// Webchk
			//
			Webchk = new System.Windows.Forms.CheckBox();
			Webchk.Appearance = System.Windows.Forms.Appearance.Normal;
			Webchk.Location = new Point(10,90);
			Webchk.Checked = false;
			Webchk.Text = "Internet";


			Controls.AddRange(new System.Windows.Forms.Control[] {this.Start,
																	 this.Suchbegriff,
																	 this.Textchk,
																	 this.Mailchk,
																	 this.Webchk});

			
		}
		#endregion

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Hauptfenster());
		}



		/// <summary>
		/// Die Methode zum Initialisieren des Fensters Hauptfenster
		/// </summary>
		/// <param name="sender">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// <param name="e">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>
		
		private void Hauptfenster_Load(object sender, System.EventArgs e)
		{
			
		}
		

		/// <summary>
		/// Das ist das Ereignis, das beim Drücken von Start ausgelöst wird
		/// </summary>
		/// <param name="sender">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// <param name="e">Kann von dieser Methode nicht verwendet werden, wird für die Fehlervermeidung gebraucht</param>
		/// 
		/// <returns>gibt keinen Wert zurück</returns>

		

		private void Start_Click(object sender, System.EventArgs e)
		{


			// Terms shorter than three characters are rejected for every source.
			if (Suchbegriff.Text.Length<3)
			{
				MessageBox.Show("Bitte mindestenst drei Zeichen eingeben");
			}
			else
			{
				




				if (Textchk.Checked==true)
					
				{

					//Hier ist der Aufruf der XML für die Dateisuche

					Start.Enabled=false;
									
					// The constructor scans every drive and writes test.xml on the UI thread, so
					// the window stays frozen until it finishes. StringSuchen reads that file, so
					// this scan must complete before Einlesen runs.
					Dateisuche.rek_Ordnerliste liste = new Dateisuche.rek_Ordnerliste();

					Start.Enabled=true;
				}

				


				//Hier ist der Aufruf der Gui-Ausgabe

				
				Ergebnis.Resultat Ergebnisfenster = new Ergebnis.Resultat();
				// The window is shown empty and filled only after the pause below.
				Ergebnisfenster.Show();

				

				System.Threading.Thread.Sleep(1000);


				// The text checkbox drives both the text search and the Word search. All searches
				// run inside Einlesen, on the UI thread.
				Ergebnisfenster.Einlesen (Suchbegriff.Text, Textchk.Checked, Mailchk.Checked, Webchk.Checked);
			}

			// The button is enabled again on both branches.
			Start.Enabled=true;
			
		}
			
	}
	
	
}
