using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Reflection;
using DRAVOVIK.ML;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
	/// <summary>
	/// Zeigt ein Fenster mit Informationen über die in einem Programm verwendeten Programmversionen.
	/// </summary>
	public class frmInfoVersionen : Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Label mit dem Namen des Hautprogramms.
		/// </summary>
		private Label lblTitel;
		/// <summary>
		/// Label mit der Versionsbezeichnung des Hauptprogramms.
		/// </summary>
		private Label lblVersion;
		/// <summary>
		/// Label mit einem Beschreibungstext zu dem Hauptprogramm.
		/// </summary>
		private Label lblBeschreibung;
		/// <summary>
		/// Linklabel mit einem Copyrighttext, welcher die entsprechende Internetseite in einem externen Internetbrowser aufruft, wenn auf ihn geklickt wird.
		/// </summary>
		private LinkLabel llblCopyright;
		/// <summary>
		/// Tabelle zur Darstellung der Versionen.
		/// </summary>
		private DataGridView dgvVersionen = null;
		/// <summary>
		/// Panel, welches die blaue Fläche rechts im Fenster darstellt und nur im firmenspezifischen Design sichtbar ist.
		/// </summary>
		private Panel panBlau;
		/// <summary>
		/// Sortierte Liste mit Programmnamen (Key) und den dazugehörigen Versionen (Value).
		/// </summary>
		private static SortedList<string, string> slVersionen;
		/// <summary>
		/// Link zur Internetseite des Herstellers.
		/// </summary>
		private string link = "http://www.vendor.example";

		#region Properties
		/// <summary>
		/// Legt fest, ob unterprozesse auch berücksichtigt werden sollen.
		/// </summary>
		private bool rekursiveAbhaengigkeiten = true;
		/// <summary>
		/// Gibt an, ob das firmenspezifische Design verwendet wird.
		/// </summary>
		public bool DRAVOVIKDesign
		{
			// The panel's visibility is the only stored state of this flag.
			get { return panBlau.Visible; }
			set
			{
				// Turning the design off only hides the panel; the colours and fonts set here stay
				// as they are.
				if (value)
				{
					this.BackColor = Color.FromArgb(249, 252, 231);

					lblTitel.Font = new Font("Arial", 24f, FontStyle.Bold | FontStyle.Italic);
					lblTitel.ForeColor = Color.FromArgb(180, 45, 44);

					lblBeschreibung.Font = new Font("Arial", 14.25f, FontStyle.Bold | FontStyle.Italic);
					lblBeschreibung.ForeColor = Color.FromArgb(55, 75, 144);

					llblCopyright.DisabledLinkColor = Color.FromArgb(187, 214, 52);
					llblCopyright.Font = new Font("Arial", 9.75f, FontStyle.Bold);
					llblCopyright.ForeColor = Color.FromArgb(187, 214, 52);
					llblCopyright.LinkArea = new LinkArea(20, 29);
					llblCopyright.LinkColor = Color.FromArgb(187, 214, 52);
					llblCopyright.VisitedLinkColor = Color.FromArgb(187, 214, 52);

					panBlau.BackColor = Color.FromArgb(55, 78, 144);
					panBlau.Dock = DockStyle.Right;
					panBlau.Size = new Size(23, 292);
				}
				panBlau.Visible = value;
				this.Invalidate();
				// Refresh repaints at once instead of waiting for the queued invalidation.
				this.Refresh();
			}
		}
		#endregion

		/// <summary>
		/// Handler, der bei einem Sprachwechsel die Texte neu setzt.
		/// </summary>
		private Languages.LangChangeHandler _LangChangedHandler;
		
		/// <summary>
		/// Die Lizenzinformationen für den Lizenzdialog werden hier zugewiesen.
		/// </summary>
		internal static string Lizenz = Program.Sprache.getText(".keineLizenz", "frmInfoVersionen");

		/// <summary>
		/// Erstellt die Form.
		/// </summary>
		/// <param name="OwnerForm">Das Eltern- Fenster, von dem das Fenster mit den Programmversionen aufgerufen wird.</param>
		public frmInfoVersionen(Form OwnerForm)
		{
			// Must run first, because the steps below use the labels and the panel created there.
			InitializeComponent();

			//Gibt an, von welcher Form der Aufruf ausging.
			this.Owner = OwnerForm;

			// Lizenz is static, so it must be assigned before the window is created.
			this.lblBeschreibung.Text = Lizenz;

			DRAVOVIKDesign = true;

			#region prüft die aktuelle Sprache
			// Without a language object, no handler is registered and the texts stay as set by
			// InitializeComponent.
			if (Languages.MLLanguages != null)
			{
				this.setSprache(Languages.MLLanguages, "", Languages.MLLanguages.Sprache);
				_LangChangedHandler = new Languages.LangChangeHandler(this.setSprache);
				Languages.MLLanguages.addLangChangeListener(_LangChangedHandler);
			}
			#endregion prüft die aktuelle Sprache
		}

		/// <summary>
		/// Meldet den Sprachwechsel-Handler beim Schließen des Fensters ab.
		/// </summary>
		/// <param name="sender">Der die Aktion auslösende Sender.</param>
		/// <param name="e">Die Argumente für die Aktion.</param>
		private void _FormClosed(object sender, FormClosedEventArgs e)
		{
			// Non-null only if registered, so removal runs only then; it stops the shared language
			// object from calling setSprache on a closed window.
			if (_LangChangedHandler != null)
			{
				Languages.MLLanguages.removeLangChangeListener(_LangChangedHandler);
			}
		}

		/// <summary>
		/// Fügt die Programmabhängigkeiten zu der sortierten Liste hinzu.
		/// </summary>
		/// <param name="AssName"></param>
		private void addAbhaengigkeiten(System.Reflection.AssemblyName AssName)
		{
			try
			{
				// Keyed by simple name only, so the first version found for a name is kept, and a
				// cycle of references ends here instead of recursing forever.
				if (!slVersionen.ContainsKey(AssName.Name))
				{
					StringBuilder sb = new StringBuilder(AssName.Version.Major.ToString());
					sb.Append(".");
					sb.Append(AssName.Version.Minor);
					sb.Append(".");
					sb.Append(AssName.Version.Build);
					sb.Append(".");
					sb.Append(AssName.Version.Revision);
				
					// Added before the recursion, so an assembly that refers back to this one hits
					// the check above.
					slVersionen.Add(AssName.Name, sb.ToString());
				
					if (this.rekursiveAbhaengigkeiten)
					{
						string name = AssName.FullName;
					
						// If loading fails, the exception ends this branch: the name stays listed,
						// but its references are skipped.
						Assembly ass = Assembly.Load(AssName);
					
						if (ass != null)
						{
							foreach (AssemblyName an in ass.GetReferencedAssemblies())
							{
								this.addAbhaengigkeiten(an);
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Setzt neue Texte.
		/// </summary>
		/// <param name="Source">Die Sprachressource.</param>
		/// <param name="oldLang">Die alte Sprache als ISO-Codierung.</param>
		/// <param name="newLang">Die neue Sprache als ISO-Codierung.</param>
		private void setSprache(DRAVOVIK.ML.Languages Source, string oldLang, string newLang)
		{
			// Reloads the resource only while it still has the old language; on the first call
			// oldLang is "".
			if (Program.Sprache.Sprache.Equals(oldLang))
				Program.Sprache = Languages.MLLanguages.getRessource(true);
			this.lblTitel.Text = Program.Sprache.getText("Main.Msg_01.Titel", "Program");

			// The list is static, so it is created once and its entries persist for every later
			// window.
			if (Owner != null)
			{
				if (slVersionen == null)
					slVersionen = new SortedList<string, string>();
			}
		}

		/// <summary>
		/// Setzt die anzuzeigenden Versionen.
		/// </summary>
		/// <param name="slVersionen">Die anzuzeigenden Versionen.</param>
		/// <param name="TitelName">Der Tabellenkopf des Namens.</param>
		/// <param name="Titelversion">Der Tabellenkopf der Version.</param>
		private void setVersionen(SortedList<string, string> slVersionen, string TitelName, string Titelversion)
		{
			// Columns are rebuilt under the names "Name" and "Version", which the lookups below
			// depend on.
			this.dgvVersionen.Rows.Clear();
			this.dgvVersionen.Columns.Clear();
			this.dgvVersionen.Columns.Add("Name", TitelName);
			this.dgvVersionen.Columns.Add("Version", Titelversion);

			//Tabelle initialisieren
            if (slVersionen != null)
			{
				// Keys come back in sorted order, so the rows appear sorted by name.
				IList<string> ilKeys = slVersionen.Keys;

				//Inhalt der Tabelle setzen
				for (int i = 0; i < slVersionen.Count; i++)
					this.dgvVersionen.Rows.Add(ilKeys[i], slVersionen[ilKeys[i]]);
			}

			//Format des Feldes mit den Programmversionen
			DataGridViewColumn dgvcVersion = this.dgvVersionen.Columns["Version"];
			// Without AutoSizeMode None, the fixed width below would not be kept.
			dgvcVersion.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dgvcVersion.Width = 99;
			dgvcVersion.MinimumWidth = 5;
			dgvcVersion.Resizable = DataGridViewTriState.True;
			dgvcVersion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.formatColumn(dgvcVersion);

			//Format des Feldes mit den Programmnamen
			DataGridViewColumn dgvcName = this.dgvVersionen.Columns["Name"];
			dgvcName.Width = 255;
			dgvcName.MinimumWidth = 5;
			this.formatColumn(dgvcName);
		}

		/// <summary>
		/// Formatiert den Tabellenkopf.
		/// </summary>
		/// <param name="col">Der anzupassende Tabellenkopf.</param>
		private void formatColumn(DataGridViewColumn col)
		{
			col.HeaderCell.Style.Font = new Font("Arial", 10, FontStyle.Bold);
			col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
		}

		#region Komponentenmethoden
		/// <summary>
		/// @see: System.Windows.Forms.Form.Dispose(bool)
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (this.components != null))
				this.components.Dispose();
			
			base.Dispose( disposing );
		}

		/// <summary>
		/// Wird aufgerufen, wenn auf eine Taste auf der Tastatur gedrückt wird.
		/// </summary>
		/// <param name="sender">Der die Aktion auslösende Sender.</param>
		/// <param name="e">Die Argumente für die Aktion.</param>
		private void frmInfoVersionen_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Since KeyPreview is true, the form gets every key first, so any key closes it.
			this.Close();
		}

		/// <summary>
		/// Wird aufgerufen, wenn mit der Maus geklickt wird.
		/// </summary>
		/// <param name="sender">Der die Aktion auslösende Sender.</param>
		/// <param name="e">Die Argumente für die Aktion.</param>
		private void frmInfoVersionen_MouseUp(object sender, MouseEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Wird aufgerufen, wenn auf eine Komponente geklickt wird.
		/// </summary>
		/// <param name="sender">Der die Aktion auslösende Sender.</param>
		/// <param name="e">Die Argumente für die Aktion.</param>
		private void lbl_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Wird aufgerufen, wenn auf den Link geklickt wird.
		/// </summary>
		/// <param name="sender">Der die Aktion auslösende Sender.</param>
		/// <param name="lllcea">Die Argumente für die Aktion.</param>
		private void llblCopyright_LinkClicked(object sender, LinkLabelLinkClickedEventArgs lllcea)
		{
			try
			{
				// Opens the address in the default browser; a failure is ignored so the click
				// never throws.
				Process.Start(this.link);
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region Vom Komponentendesigner generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit dem Code-Editor bearbeitet werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitel = new Label();
			this.lblVersion = new Label();
			this.lblBeschreibung = new Label();
			this.llblCopyright = new LinkLabel();
			this.panBlau = new Panel();
			this.SuspendLayout();

			// 
			// lblTitel
			// 
			this.lblTitel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.lblTitel.BackColor = Color.Transparent;
			this.lblTitel.Font = new Font("Arial", 24.25F, ((FontStyle)(((FontStyle.Bold | FontStyle.Italic)))));
			this.lblTitel.ForeColor = Color.FromArgb(((Int32)(((Byte)(180)))), ((Int32)(((Byte)(45)))), ((Int32)(((Byte)(44)))));
			this.lblTitel.Location = new Point(24, 18);
			this.lblTitel.Name = "lblTitel";
			this.lblTitel.Size = new Size(400, 45);
			this.lblTitel.TabIndex = 0;
			this.lblTitel.Text = Program.Sprache.getText("Main.Msg_01.Titel", "Program");
			this.lblTitel.Click += new EventHandler(this.lbl_Click);

			// 
			// lblVersion
			// 
			this.lblVersion.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.lblVersion.BackColor = Color.Transparent;
			this.lblVersion.Font = new Font("Arial", 14.25F, ((FontStyle)(((FontStyle.Bold | FontStyle.Italic)))));
			this.lblVersion.ForeColor = Color.FromArgb(((Int32)(((Byte)(180)))), ((Int32)(((Byte)(45)))), ((Int32)(((Byte)(44)))));
			this.lblVersion.Location = new Point(28, 60);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new Size(340, 43);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

			// 
			// lblBeschreibung
			// 
			this.lblBeschreibung.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.lblBeschreibung.Font = new Font("Arial", 14.25F, ((FontStyle)(((FontStyle.Bold | FontStyle.Italic)))));
			this.lblBeschreibung.ForeColor = Color.FromArgb(((Int32)(((Byte)(55)))), ((Int32)(((Byte)(75)))), ((Int32)(((Byte)(144)))));
			this.lblBeschreibung.Location = new Point(28, 90);
			this.lblBeschreibung.Name = "lblBeschreibung";
			this.lblBeschreibung.Size = new Size(353, 115);
			this.lblBeschreibung.TabIndex = 1;
			this.lblBeschreibung.Text = "Beschreibung";
			this.lblBeschreibung.Click += new EventHandler(this.lbl_Click);

			// 
			// llblCopyright
			// 
			this.llblCopyright.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
			this.llblCopyright.DisabledLinkColor = Color.FromArgb(((Int32)(((Byte)(187)))), ((Int32)(((Byte)(214)))), ((Int32)(((Byte)(52)))));
			this.llblCopyright.Font = new Font("Arial", 9.75F, FontStyle.Bold);
			this.llblCopyright.ForeColor = Color.FromArgb(((Int32)(((Byte)(187)))), ((Int32)(((Byte)(214)))), ((Int32)(((Byte)(52)))));
			this.llblCopyright.LinkArea = new LinkArea(20, 29);
			this.llblCopyright.LinkBehavior = LinkBehavior.AlwaysUnderline;
			this.llblCopyright.LinkColor = Color.FromArgb(((Int32)(((Byte)(187)))), ((Int32)(((Byte)(214)))), ((Int32)(((Byte)(52)))));
			this.llblCopyright.Location = new Point(32, 283);
			this.llblCopyright.Name = "llblCopyright";
			this.llblCopyright.Size = new Size(332, 23);
			this.llblCopyright.TabIndex = 2;
			this.llblCopyright.TabStop = true;
			this.llblCopyright.Text = "Copyright © 2014 by Muster Systeme AG";
			this.llblCopyright.TextAlign = ContentAlignment.MiddleCenter;
			this.llblCopyright.UseCompatibleTextRendering = true;
			this.llblCopyright.UseMnemonic = false;
			this.llblCopyright.VisitedLinkColor = Color.FromArgb(((Int32)(((Byte)(187)))), ((Int32)(((Byte)(214)))), ((Int32)(((Byte)(52)))));
			this.llblCopyright.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llblCopyright_LinkClicked);
			this.llblCopyright.Click += new EventHandler(this.lbl_Click);

			// 
			// panBlau
			// 
			this.panBlau.BackColor = Color.FromArgb(((Int32)(((Byte)(55)))), ((Int32)(((Byte)(78)))), ((Int32)(((Byte)(144)))));
			this.panBlau.Dock = DockStyle.Right;
			this.panBlau.Location = new Point(427, 0);
			this.panBlau.Name = "panBlau";
			this.panBlau.Size = new Size(23, 310);
			this.panBlau.TabIndex = 4;
			this.panBlau.MouseUp += new MouseEventHandler(this.frmInfoVersionen_MouseUp);

			// 
			// frmInfoVersionen
			// 
			this.BackColor = Color.FromArgb(((Int32)(((Byte)(249)))), ((Int32)(((Byte)(252)))), ((Int32)(((Byte)(231)))));
			this.ClientSize = new Size(450, 310);
			this.ControlBox = false;
			this.Controls.Add(this.llblCopyright);
			this.Controls.Add(this.lblBeschreibung);
			this.Controls.Add(this.lblTitel);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.panBlau);
			this.Font = new Font("Arial", 9.75F, FontStyle.Regular);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInfoVersionen";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.FormClosed += new FormClosedEventHandler(this._FormClosed);
			this.KeyPress += new KeyPressEventHandler(this.frmInfoVersionen_KeyPress);
			this.MouseUp += new MouseEventHandler(this.frmInfoVersionen_MouseUp);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
