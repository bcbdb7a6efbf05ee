/*
 * Shows a modal form that asks again for user name and password and reports the result through
 * BLoggedIn and DialogResult. Only the Anmelden button can set the flag, by comparing the entries
 * with Program.UserName and Program.UserPassword; Abbrechen, Escape or closing the window leaves
 * it false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Fragt Benutzer und Passwort erneut ab, bevor die Übersicht eine Geräteseite öffnet oder
    /// die Verbindung neu aufbaut. Angemeldet ist nur, wer dieselben Daten wie auf der
    /// Anmeldeseite eingibt.
    /// </summary>
    public class frmLogin : Form
    {
        private Label lblBenutzer;
        private Label lblPasswort;
        private TextBox txtBenutzer;
        private TextBox txtPasswort;
        private Button btnAnmelden;
        private Button btnAbbrechen;
        /// <summary>
        /// Stays false unless Anmelden is clicked with matching entries.
        /// </summary>
        private bool bLoggedIn = false;

        public frmLogin()
        {
            InitializeComponent();
            this.Text = Program.Sprache.getText("Anmeldung.Titel", "Anmeldung");
            this.lblBenutzer.Text = Program.Sprache.getText("Anmeldung.veldaNiaLabel1", "Anmeldung");
            this.lblPasswort.Text = Program.Sprache.getText("Anmeldung.veldaNiaLabel2", "Anmeldung");
            this.btnAnmelden.Text = Program.Sprache.getText("Anmeldung.btnAnmelden", "Anmeldung");
            this.btnAbbrechen.Text = Program.Sprache.getText("frmDatumEingabe.btnAbbrechen", "frmDatumEingabe");
        }

        public bool BLoggedIn
        {
            get { return bLoggedIn; }
        }

        private void btnAnmelden_Click(object sender, EventArgs e)
        {
            // Fails whenever Program.UserName is empty, so an empty user name and empty password
            // are rejected rather than matching an empty stored login.
            bLoggedIn = Program.UserName.Length > 0 && txtBenutzer.Text == Program.UserName && txtPasswort.Text == Program.UserPassword;
            // Cancel on a mismatch makes the ShowDialog result agree with BLoggedIn.
            this.DialogResult = bLoggedIn ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblBenutzer = new Label();
            this.lblPasswort = new Label();
            this.txtBenutzer = new TextBox();
            this.txtPasswort = new TextBox();
            this.btnAnmelden = new Button();
            this.btnAbbrechen = new Button();
            this.SuspendLayout();
            // 
            // lblBenutzer
            // 
            this.lblBenutzer.Location = new Point(12, 18);
            this.lblBenutzer.Name = "lblBenutzer";
            this.lblBenutzer.Size = new Size(110, 20);
            this.lblBenutzer.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtBenutzer
            // 
            this.txtBenutzer.Location = new Point(130, 18);
            this.txtBenutzer.Name = "txtBenutzer";
            this.txtBenutzer.Size = new Size(160, 20);
            this.txtBenutzer.TabIndex = 0;
            // 
            // lblPasswort
            // 
            this.lblPasswort.Location = new Point(12, 48);
            this.lblPasswort.Name = "lblPasswort";
            this.lblPasswort.Size = new Size(110, 20);
            this.lblPasswort.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtPasswort
            // 
            this.txtPasswort.Location = new Point(130, 48);
            this.txtPasswort.Name = "txtPasswort";
            this.txtPasswort.Size = new Size(160, 20);
            this.txtPasswort.TabIndex = 1;
            this.txtPasswort.UseSystemPasswordChar = true;
            // 
            // btnAnmelden
            // 
            this.btnAnmelden.Location = new Point(100, 86);
            this.btnAnmelden.Name = "btnAnmelden";
            this.btnAnmelden.Size = new Size(90, 26);
            this.btnAnmelden.TabIndex = 2;
            this.btnAnmelden.Click += new EventHandler(this.btnAnmelden_Click);
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.Location = new Point(200, 86);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new Size(90, 26);
            this.btnAbbrechen.TabIndex = 3;
            this.btnAbbrechen.Click += new EventHandler(this.btnAbbrechen_Click);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btnAnmelden;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new Size(310, 126);
            this.Controls.Add(this.lblBenutzer);
            this.Controls.Add(this.txtBenutzer);
            this.Controls.Add(this.lblPasswort);
            this.Controls.Add(this.txtPasswort);
            this.Controls.Add(this.btnAnmelden);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
