/*
 * Asks for a time as three digits, a colon and two digits, and reports whether it was confirmed.
 * Every text change re-checks the input and enables the set button only for values from 000:00 to
 * 999:00 with minutes up to 59. Set stores true in the OK flag and Cancel stores false, both
 * before closing, so the caller reads OK and then Wert. Texts come from the language resources,
 * with a listener subscribed in the constructor and removed when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
	public class frmFehlerzeit : Form
	{
		private DRAVOVIK.ML.Languages.LangChangeHandler _LangChangedHandler;
		private DRAVOVIK.Controls.Buttons.DRAVOVIKButton aCoMButton1;
		private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnFehlerzeit_A;
		private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerzeit;

		/// <summary>
		/// Stays false unless the set button closes the form, so closing any other way reads as not
		/// confirmed.
		/// </summary>
		private bool m_bolok;
		private System.Windows.Forms.MaskedTextBox txtFehlerZeit_A;
		private System.ComponentModel.IContainer components = null;
		private char[] splitter = new char[] {':'};

		public frmFehlerzeit()
		{
			InitializeComponent();
			if(DRAVOVIK.ML.Languages.MLLanguages != null)
			{
				setSprache(DRAVOVIK.ML.Languages.MLLanguages, "", DRAVOVIK.ML.Languages.MLLanguages.Sprache);
				_LangChangedHandler = new DRAVOVIK.ML.Languages.LangChangeHandler(setSprache);
				DRAVOVIK.ML.Languages.MLLanguages.addLangChangeListener(_LangChangedHandler);
			}
		}

		/// <summary>
		/// Removes the same delegate instance that the constructor registered.
		/// </summary>
		private void _FormClosed(object sender, FormClosedEventArgs e)
		{
			if(_LangChangedHandler != null)
			{
				DRAVOVIK.ML.Languages.MLLanguages.removeLangChangeListener(_LangChangedHandler);
			}
		}

		private void aCoMButton1_Click(object sender, EventArgs e)
		{
			m_bolok = false;
			this.Close();
		}

		private void btnFehlerzeit_A_Click(object sender, EventArgs e)
		{
			m_bolok = true;
			this.Close();
			this.Dispose();
		}		

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtFehlerZeit_A = new System.Windows.Forms.MaskedTextBox();
			this.btnFehlerzeit_A = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
			this.lblFehlerzeit = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
			this.aCoMButton1 = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
			this.SuspendLayout();
			// 
			// txtFehlerZeit_A
			// 
			this.txtFehlerZeit_A.AsciiOnly = true;
			this.txtFehlerZeit_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFehlerZeit_A.Location = new System.Drawing.Point(73, 12);
			this.txtFehlerZeit_A.Mask = "999:00";
			this.txtFehlerZeit_A.Name = "txtFehlerZeit_A";
			this.txtFehlerZeit_A.Size = new System.Drawing.Size(50, 20);
			this.txtFehlerZeit_A.TabIndex = 31;
			this.txtFehlerZeit_A.Text = "00000";
			this.txtFehlerZeit_A.TextChanged += new System.EventHandler(this.txtFehlerZeit_A_TextChanged);
			// 
			// btnFehlerzeit_A
			// 
			this.btnFehlerzeit_A.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.abgesenkt;
			this.btnFehlerzeit_A.Direction = System.Windows.Forms.DockStyle.Top;
			this.btnFehlerzeit_A.EnableClick = true;
			this.btnFehlerzeit_A.EnableEnabled = true;
			this.btnFehlerzeit_A.EnableHover = true;
			this.btnFehlerzeit_A.EventManager = null;
			this.btnFehlerzeit_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFehlerzeit_A.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
			this.btnFehlerzeit_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
			this.btnFehlerzeit_A.Location = new System.Drawing.Point(12, 41);
			this.btnFehlerzeit_A.Name = "btnFehlerzeit_A";
			this.btnFehlerzeit_A.NotificationColor = System.Drawing.Color.Transparent;
			this.btnFehlerzeit_A.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
			this.btnFehlerzeit_A.Size = new System.Drawing.Size(80, 25);
			this.btnFehlerzeit_A.TabIndex = 30;
			this.btnFehlerzeit_A.Text = "setzen";
			this.btnFehlerzeit_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnFehlerzeit_A.Click += new System.EventHandler(this.btnFehlerzeit_A_Click);
			// 
			// lblFehlerzeit
			// 
			this.lblFehlerzeit.AutoSize = true;
			this.lblFehlerzeit.EventManager = null;
			this.lblFehlerzeit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFehlerzeit.Location = new System.Drawing.Point(9, 15);
			this.lblFehlerzeit.Name = "lblFehlerzeit";
			this.lblFehlerzeit.Size = new System.Drawing.Size(55, 13);
			this.lblFehlerzeit.TabIndex = 29;
			this.lblFehlerzeit.Text = "Fehlerzeit:";
			// 
			// aCoMButton1
			// 
			this.aCoMButton1.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.abgesenkt;
			this.aCoMButton1.Direction = System.Windows.Forms.DockStyle.Top;
			this.aCoMButton1.EnableClick = true;
			this.aCoMButton1.EnableEnabled = true;
			this.aCoMButton1.EnableHover = true;
			this.aCoMButton1.EventManager = null;
			this.aCoMButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aCoMButton1.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
			this.aCoMButton1.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
			this.aCoMButton1.Location = new System.Drawing.Point(101, 41);
			this.aCoMButton1.Name = "aCoMButton1";
			this.aCoMButton1.NotificationColor = System.Drawing.Color.Transparent;
			this.aCoMButton1.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
			this.aCoMButton1.Size = new System.Drawing.Size(80, 25);
			this.aCoMButton1.TabIndex = 32;
			this.aCoMButton1.Text = "Abbbrechen";
			this.aCoMButton1.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
			this.aCoMButton1.Click += new System.EventHandler(this.aCoMButton1_Click);
			// 
			// frmFehlerzeit
			// 
			this.ClientSize = new System.Drawing.Size(193, 76);
			this.ControlBox = false;
			this.Controls.Add(this.aCoMButton1);
			this.Controls.Add(this.txtFehlerZeit_A);
			this.Controls.Add(this.btnFehlerzeit_A);
			this.Controls.Add(this.lblFehlerzeit);
			this.Name = "frmFehlerzeit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Eingabe";
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void setSprache(DRAVOVIK.ML.Languages Source, string oldLang, string newLang)
		{
			if (Program.Sprache.Sprache.Equals(oldLang))
			{
				Program.Sprache = DRAVOVIK.ML.Languages.MLLanguages.getRessource(true);
			}
			this.Text = Program.Sprache.getText("frmFehlerzeit.Titel", "frmFehlerzeit");
			this.lblFehlerzeit.Text = Program.Sprache.getText("frmFehlerzeit.", "frmFehlerzeit");
			this.btnFehlerzeit_A.Text = Program.Sprache.getText("frmFehlerzeit.btnSetzen", "frmFehlerzeit");			
			this.aCoMButton1.Text = Program.Sprache.getText("frmFehlerzeit.btnAbbrechen", "frmFehlerzeit");
		}

		private void txtFehlerZeit_A_TextChanged(object sender, EventArgs e)
		{
			#region Testen der Eingabe
			// Any count of colons other than one gives a part count other than two and disables
			// the button.
			string[] s = this.txtFehlerZeit_A.Text.Split(splitter);

			if(s.Length == 2)
			{

				// Part lengths are checked before parsing, so "12:30" is rejected even though both
				// numbers would be in range.
				if(s[0].Length != 3  || s[1].Length != 2)
				{
					this.btnFehlerzeit_A.Enabled = false;
					return;
				}
				try
				{
					// Parse throws on characters it cannot read, and the catch below disables the
					// button instead.
					int i = Int32.Parse(s[0]);
					int j = Int32.Parse(s[1]);

					if(i < 0 || j < 0)
					{//negativ
						this.btnFehlerzeit_A.Enabled = false;
						return;
					}
					if(i > 999)
					{//Zahl zu groß
						this.btnFehlerzeit_A.Enabled = false;
						return;

					}
					if(j > 59)
					{//Zahl zu groß
						this.btnFehlerzeit_A.Enabled = false;
						return;
					}
					// Allows 999:00 as the upper end but rejects, for example, 999:01 even though
					// 1 is a valid minute.
					if(i == 999 && j != 0)
					{//Zahl zu groß
						this.btnFehlerzeit_A.Enabled = false;
						return;
					}
					this.btnFehlerzeit_A.Enabled = true;
					return;
				}
				catch(System.Exception)
				{
					this.btnFehlerzeit_A.Enabled = false;
					return;
				}
			}
			else
			{
				this.btnFehlerzeit_A.Enabled = false;
				return;
			}
		}
			#endregion

		public bool OK
		{
			get
			{
				return m_bolok;
			}
		}

		/// <summary>
		/// Returns the raw text with the colon included, for example "120:30"; the caller has to
		/// split and convert it.
		/// </summary>
		public String Wert
		{
			get
			{
				return txtFehlerZeit_A.Text;
			}
		}
	}
}
