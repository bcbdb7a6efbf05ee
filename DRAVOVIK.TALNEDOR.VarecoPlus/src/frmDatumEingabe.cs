/*
 * Shows a small dialog where the user picks a time of day and a calendar date. The title and
 * button captions are translated through the shared language system. Both buttons set the
 * confirmation flag and then close the form, so callers read OK and Zeit after it has closed.
 * While the form is open it listens for language changes, and it stops listening in FormClosed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    public class frmDatumEingabe : Form
    {
        DRAVOVIK.ML.Languages.LangChangeHandler _LangChangedHandler;

        private GaltaVan.DRAVOVIKButton dravovikButton1;
        private GaltaVan.DRAVOVIKButton btnBenzinGeber_A;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;

        /// <summary>
        /// Stays false unless the Setzen button closes the form.
        /// </summary>
        bool m_bolok = false;

        private System.ComponentModel.IContainer components = null;

        public frmDatumEingabe()
        {
            InitializeComponent();
            // When MLLanguages is null the handler stays null, and _FormClosed checks for that
            // before unregistering.
            if (DRAVOVIK.ML.Languages.MLLanguages != null)
            {
                setSprache(DRAVOVIK.ML.Languages.MLLanguages, "", DRAVOVIK.ML.Languages.MLLanguages.Sprache);
                this._LangChangedHandler = this.setSprache;
                DRAVOVIK.ML.Languages.MLLanguages.addLangChangeListener(_LangChangedHandler);
            }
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
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.btnBenzinGeber_A = new GaltaVan.DRAVOVIKButton();
            this.dravovikButton1 = new GaltaVan.DRAVOVIKButton();
            this.SuspendLayout();
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker2.Location = new System.Drawing.Point(12, 12);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(67, 20);
            this.dateTimePicker2.TabIndex = 10;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(89, 12);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.TabIndex = 9;
            // 
            // btnBenzinGeber_A
            // 
            this.btnBenzinGeber_A.BorderStyle = GaltaVan.BorderStates.einfach;
            this.btnBenzinGeber_A.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnBenzinGeber_A.EnableClick = true;
            this.btnBenzinGeber_A.EnableEnabled = true;
            this.btnBenzinGeber_A.EnableHover = true;
            this.btnBenzinGeber_A.EventManager = null;
            this.btnBenzinGeber_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBenzinGeber_A.ImageAppearance = GaltaVan.ImageAppearanceStates.einfach;
            this.btnBenzinGeber_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnBenzinGeber_A.Location = new System.Drawing.Point(63, 50);
            this.btnBenzinGeber_A.Name = "btnBenzinGeber_A";
            this.btnBenzinGeber_A.NotificationColor = System.Drawing.Color.Transparent;
            this.btnBenzinGeber_A.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnBenzinGeber_A.Size = new System.Drawing.Size(100, 25);
            this.btnBenzinGeber_A.TabIndex = 11;
            this.btnBenzinGeber_A.Text = "Setzen";
            this.btnBenzinGeber_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBenzinGeber_A.Click += new System.EventHandler(this.btnBenzinGeber_A_Click);
            // 
            // dravovikButton1
            // 
            this.dravovikButton1.BorderStyle = GaltaVan.BorderStates.einfach;
            this.dravovikButton1.Direction = System.Windows.Forms.DockStyle.Top;
            this.dravovikButton1.EnableClick = true;
            this.dravovikButton1.EnableEnabled = true;
            this.dravovikButton1.EnableHover = true;
            this.dravovikButton1.EventManager = null;
            this.dravovikButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dravovikButton1.ImageAppearance = GaltaVan.ImageAppearanceStates.einfach;
            this.dravovikButton1.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.dravovikButton1.Location = new System.Drawing.Point(189, 50);
            this.dravovikButton1.Name = "dravovikButton1";
            this.dravovikButton1.NotificationColor = System.Drawing.Color.Transparent;
            this.dravovikButton1.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.dravovikButton1.Size = new System.Drawing.Size(100, 25);
            this.dravovikButton1.TabIndex = 12;
            this.dravovikButton1.Text = "Abbrechen";
            this.dravovikButton1.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.dravovikButton1.Click += new System.EventHandler(this.dravovikButton1_Click);
            // 
            // frmDatumEingabe
            // 
            this.ClientSize = new System.Drawing.Size(301, 84);
            this.ControlBox = false;
            this.Controls.Add(this.dravovikButton1);
            this.Controls.Add(this.btnBenzinGeber_A);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.dateTimePicker1);
            this.Name = "frmDatumEingabe";
            this.ShowInTaskbar = false;
            this.Text = "Zeit / Datum Eingabe";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._FormClosed);
            this.ResumeLayout(false);
        }

        private void _FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_LangChangedHandler != null)
            {
                DRAVOVIK.ML.Languages.MLLanguages.removeLangChangeListener(_LangChangedHandler);
            }
        }



        #region Properties


        public Boolean OK 
        {
            get 
            {
                return m_bolok;
            }
        }

        public DateTime Zeit
        {
            get
            {

                // Joins the time from dateTimePicker2 and the date from dateTimePicker1 as short
                // strings in the current culture, then parses the result. Seconds are lost because
                // the short time format leaves them out.
                string s = dateTimePicker2.Value.ToShortTimeString();
                string d = dateTimePicker1.Value.ToShortDateString();
                DateTime dat = DateTime.Parse(s + " " + d);
                return dat;
            }
        }
        

        #endregion Properties

        private void dravovikButton1_Click(object sender, EventArgs e)
        {
            m_bolok = false;
            this.Close();
        }

        private void btnBenzinGeber_A_Click(object sender, EventArgs e)
        {
            m_bolok = true;
            this.Close();
        }

        private void setSprache(DRAVOVIK.ML.Languages Source, string oldLang, string newLang)
        {
            // The resource is reloaded only when its language matches oldLang. On the
            // constructor's call oldLang is empty, so it reloads only if the current language is
            // empty.
            if (Program.Sprache.Sprache.Equals(oldLang))
            {
                Program.Sprache = DRAVOVIK.ML.Languages.MLLanguages.getRessource(true);
            }

            this.Text = Program.Sprache.getText("frmDatumEingabe.Titel", "frmDatumEingabe");
            btnBenzinGeber_A.Text = Program.Sprache.getText("frmDatumEingabe.btnSetzen", "frmDatumEingabe");
            dravovikButton1.Text = Program.Sprache.getText("frmDatumEingabe.btnAbbrechen", "frmDatumEingabe");
        }
    }
}
