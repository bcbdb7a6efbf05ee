/*
 * A navigation panel user control that holds a column of styled buttons. Clicking a button asks
 * the hosting form to show a page, then marks that button as pressed by lowering its border. The
 * pressed state lives only in the buttons' border styles, which PressedButton both reads and
 * writes, so no separate field tracks the current page. Button texts come from the shared language
 * resource when the control is built and are refreshed by a listener whenever the language
 * changes. The Info button opens a modal dialog instead of switching pages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVOVIK.Controls.Buttons;
using DRAVOVIK.ML;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    public class panNavi : UserControl
    {

        // Methoden

        public panNavi()
        {
            // This must run first, because setSprache and the PressedButton setter dereference the
            // button fields, which stay null until InitializeComponent creates them.
            InitializeComponent();
            
            // Sprache
            if (Languages.MLLanguages != null)
            {
                // Applies the current texts once right away and then registers setSprache, so
                // later language changes relabel the buttons. When MLLanguages is null, the texts
                // set in InitializeComponent stay.
                setSprache(Languages.MLLanguages, "", Languages.MLLanguages.Sprache);
                Languages.MLLanguages.addLangChangeListener(setSprache);
            }
                        
            // AktuelleSeite
            this.PressedButton = Seiten.None;
        }

        private void btnAktuell_Click(object sender, EventArgs e)
        {
            showSeite(Seiten.Aktuell);
        }

        private void btnDiagramm_Click(object sender, EventArgs e)
        {
            showSeite(Seiten.Diagramm);
        }

        private void btnGInfo_Click(object sender, EventArgs e)
        {
            showSeite(Seiten.GInfo);
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            (new frmInfoVersionen(ParentForm)).ShowDialog(ParentForm);
        }

        private void btnLogData_Click(object sender, EventArgs e)
        {
            showSeite(Seiten.LogData);
        }
        
        private void btnNass_Click(object sender, EventArgs e)
        {
            showSeite(Seiten.Nassmessung);
        }

        private void btnTrocken_Click(object sender, EventArgs e)
        {
            showSeite(Seiten.TrockenMessung);
        }

        private void btnDispensers_Click(object sender, EventArgs e)
        {
            // The Dispensers button maps to Seiten.MainForm, the one page for which showSeite also
            // hides the form's panVarecoProNavi.
            showSeite(Seiten.MainForm);
        }

        private void btnTALNEDOR_Click(object sender, EventArgs e)
        {
            // The TALNEDOR button, hidden by default, opens the same page as btnAktuell.
            btnAktuell_Click(this.btnAktuell, e);
        }

        // Daten

        private DRAVOVIKButton btnAktuell;
        private DRAVOVIKButton btnDiagramm;
        private DRAVOVIKButton btnGInfo;
        private DRAVOVIKButton btnInfo;
        private DRAVOVIKButton btnLogData;
        private DRAVOVIKButton btnNass;
        private DRAVOVIKButton btnTrocken;
        private DRAVOVIKButton btnTALNEDOR;
        private DRAVOVIKButton btnDispensers;
        private DRAVOVIKButton btnReports;
        private DRAVOVIKButton btnMeldungen;
        private IContainer components = null;

        protected override void Dispose(bool disposing) 
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the buttons at x = 9, each 245 by 38 pixels, about 50 pixels apart from
        /// Dispensers at y 13 down to Reports at y 413. The hidden TALNEDOR button at y 107
        /// overlaps Aktuell at y 113. Info alone is anchored to the bottom, so it follows the lower
        /// edge when the control resizes. Layout stays suspended until ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent() {
            this.btnGInfo = new DRAVOVIKButton();
            this.btnTALNEDOR = new DRAVOVIKButton();
            this.btnTrocken = new DRAVOVIKButton();
            this.btnNass = new DRAVOVIKButton();
            this.btnDiagramm = new DRAVOVIKButton();
            this.btnLogData = new DRAVOVIKButton();
            this.btnAktuell = new DRAVOVIKButton();
            this.btnInfo = new DRAVOVIKButton();
            this.btnDispensers = new DRAVOVIKButton();
            this.btnReports = new DRAVOVIKButton();
            this.btnMeldungen = new DRAVOVIKButton();
            this.SuspendLayout();

            this.btnGInfo.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnGInfo.BackColor = SystemColors.Control;
            this.btnGInfo.BorderStyle = BorderStates.angehoben;
            this.btnGInfo.Direction = DockStyle.Top;
            this.btnGInfo.EnableClick = true;
            this.btnGInfo.EnableEnabled = true;
            this.btnGInfo.EnableHover = false;
            this.btnGInfo.EventManager = null;
            this.btnGInfo.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnGInfo.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnGInfo.ImagePosition = ContentAlignment.TopCenter;
            this.btnGInfo.Location = new Point(9, 63);
            this.btnGInfo.MinimumSize = new Size(133, 34);
            this.btnGInfo.Name = "btnGInfo";
            this.btnGInfo.NotificationColor = Color.Transparent;
            this.btnGInfo.PrimärElement = PrimärElementStates.Text;
            this.btnGInfo.Size = new Size(0xf5, 0x26);
            this.btnGInfo.TabIndex = 1;
            this.btnGInfo.Text = "Geräteinfo";
            this.btnGInfo.TextPosition = ContentAlignment.MiddleCenter;
            this.btnGInfo.Click += new EventHandler(this.btnGInfo_Click);

            this.btnTALNEDOR.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnTALNEDOR.BackColor = SystemColors.Control;
            this.btnTALNEDOR.BorderStyle = BorderStates.angehoben;
            this.btnTALNEDOR.Direction = DockStyle.Top;
            this.btnTALNEDOR.EnableClick = true;
            this.btnTALNEDOR.EnableEnabled = true;
            this.btnTALNEDOR.EnableHover = false;
            this.btnTALNEDOR.EventManager = null;
            this.btnTALNEDOR.Font = new Font("Arial", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnTALNEDOR.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnTALNEDOR.ImagePosition = ContentAlignment.TopCenter;
            this.btnTALNEDOR.Location = new Point(9, 107);
            this.btnTALNEDOR.MinimumSize = new Size(133, 34);
            this.btnTALNEDOR.Name = "btnTALNEDOR";
            this.btnTALNEDOR.NotificationColor = Color.Transparent;
            this.btnTALNEDOR.PrimärElement = PrimärElementStates.Text;
            this.btnTALNEDOR.Size = new Size(0xf5, 0x26);
            this.btnTALNEDOR.TabIndex = 2;
            this.btnTALNEDOR.Text = "TALNEDOR-Messung";
            this.btnTALNEDOR.TextPosition = ContentAlignment.MiddleCenter;
            this.btnTALNEDOR.Visible = false;
            this.btnTALNEDOR.Click += new EventHandler(this.btnTALNEDOR_Click);


            this.btnTrocken.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnTrocken.BackColor = SystemColors.Control;
            this.btnTrocken.BorderStyle = BorderStates.angehoben;
            this.btnTrocken.Direction = DockStyle.Top;
            this.btnTrocken.EnableClick = true;
            this.btnTrocken.EnableEnabled = true;
            this.btnTrocken.EnableHover = false;
            this.btnTrocken.EventManager = null;
            this.btnTrocken.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnTrocken.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnTrocken.ImagePosition = ContentAlignment.TopCenter;
            this.btnTrocken.Location = new Point(9, 263);
            this.btnTrocken.MinimumSize = new Size(133, 34);
            this.btnTrocken.Name = "btnTrocken";
            this.btnTrocken.NotificationColor = Color.Transparent;
            this.btnTrocken.PrimärElement = PrimärElementStates.Text;
            this.btnTrocken.Size = new Size(0xf5, 0x26);
            this.btnTrocken.TabIndex = 3;
            this.btnTrocken.Text = "Trockenmessung";
            this.btnTrocken.TextPosition = ContentAlignment.MiddleCenter;
            this.btnTrocken.Click += new EventHandler(this.btnTrocken_Click);


            this.btnNass.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnNass.BackColor = SystemColors.Control;
            this.btnNass.BorderStyle = BorderStates.angehoben;
            this.btnNass.Direction = DockStyle.Top;
            this.btnNass.EnableClick = true;
            this.btnNass.EnableEnabled = true;
            this.btnNass.EnableHover = false;
            this.btnNass.EventManager = null;
            this.btnNass.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnNass.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnNass.ImagePosition = ContentAlignment.TopCenter;
            this.btnNass.Location = new Point(9, 313);
            this.btnNass.MinimumSize = new Size(133, 34);
            this.btnNass.Name = "btnNass";
            this.btnNass.NotificationColor = Color.Transparent;
            this.btnNass.PrimärElement = PrimärElementStates.Text;
            this.btnNass.Size = new Size(0xf5, 0x26);
            this.btnNass.TabIndex = 4;
            this.btnNass.Text = "Nassmessung";
            this.btnNass.TextPosition = ContentAlignment.MiddleCenter;
            this.btnNass.Click += new EventHandler(this.btnNass_Click);

            this.btnDiagramm.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnDiagramm.BackColor = SystemColors.Control;
            this.btnDiagramm.BorderStyle = BorderStates.angehoben;
            this.btnDiagramm.Direction = DockStyle.Top;
            this.btnDiagramm.EnableClick = true;
            this.btnDiagramm.EnableEnabled = true;
            this.btnDiagramm.EnableHover = false;
            this.btnDiagramm.EventManager = null;
            this.btnDiagramm.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnDiagramm.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnDiagramm.ImagePosition = ContentAlignment.TopCenter;
            this.btnDiagramm.Location = new Point(9, 213);
            this.btnDiagramm.Name = "btnDiagramm";
            this.btnDiagramm.NotificationColor = Color.Transparent;
            this.btnDiagramm.PrimärElement = PrimärElementStates.Text;
            this.btnDiagramm.Size = new Size(0xf5, 0x26);
            this.btnDiagramm.TabIndex = 6;
            this.btnDiagramm.Text = "Diagramm";
            this.btnDiagramm.TextPosition = ContentAlignment.MiddleCenter;
            this.btnDiagramm.Click += new EventHandler(this.btnDiagramm_Click);

            this.btnLogData.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnLogData.BackColor = SystemColors.Control;
            this.btnLogData.BorderStyle = BorderStates.angehoben;
            this.btnLogData.Direction = DockStyle.Top;
            this.btnLogData.EnableClick = true;
            this.btnLogData.EnableEnabled = true;
            this.btnLogData.EnableHover = false;
            this.btnLogData.EventManager = null;
            this.btnLogData.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnLogData.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnLogData.ImagePosition = ContentAlignment.TopCenter;
            this.btnLogData.Location = new Point(9, 163);
            this.btnLogData.Name = "btnLogData";
            this.btnLogData.NotificationColor = Color.Transparent;
            this.btnLogData.PrimärElement = PrimärElementStates.Text;
            this.btnLogData.Size = new Size(0xf5, 0x26);
            this.btnLogData.TabIndex = 5;
            this.btnLogData.Text = "Log-Data";
            this.btnLogData.TextPosition = ContentAlignment.MiddleCenter;
            this.btnLogData.Click += new EventHandler(this.btnLogData_Click);

            this.btnAktuell.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnAktuell.BackColor = SystemColors.Control;
            this.btnAktuell.BorderStyle = BorderStates.angehoben;
            this.btnAktuell.Direction = DockStyle.Top;
            this.btnAktuell.EnableClick = true;
            this.btnAktuell.EnableEnabled = true;
            this.btnAktuell.EnableHover = false;
            this.btnAktuell.EventManager = null;
            this.btnAktuell.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnAktuell.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnAktuell.ImagePosition = ContentAlignment.TopCenter;
            this.btnAktuell.Location = new Point(9, 113);
            this.btnAktuell.Name = "btnAktuell";
            this.btnAktuell.NotificationColor = Color.Transparent;
            this.btnAktuell.PrimärElement = PrimärElementStates.Text;
            this.btnAktuell.Size = new Size(0xf5, 0x26);
            this.btnAktuell.TabIndex = 5;
            this.btnAktuell.Text = "Aktuell";
            this.btnAktuell.TextPosition = ContentAlignment.MiddleCenter;
            this.btnAktuell.Click += new EventHandler(this.btnAktuell_Click);

            this.btnInfo.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnInfo.BackColor = SystemColors.Control;
            this.btnInfo.BorderStyle = BorderStates.angehoben;
            this.btnInfo.Direction = DockStyle.Top;
            this.btnInfo.EnableClick = true;
            this.btnInfo.EnableEnabled = true;
            this.btnInfo.EnableHover = false;
            this.btnInfo.EventManager = null;
            this.btnInfo.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnInfo.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnInfo.ImagePosition = ContentAlignment.TopCenter;
            this.btnInfo.Location = new Point(9, 478);
            this.btnInfo.MinimumSize = new Size(133, 34);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.NotificationColor = Color.Transparent;
            this.btnInfo.PrimärElement = PrimärElementStates.Text;
            this.btnInfo.Size = new Size(0xf5, 0x26);
            this.btnInfo.TabIndex = 7;
            this.btnInfo.Text = "Info";
            this.btnInfo.TextPosition = ContentAlignment.MiddleCenter;
            this.btnInfo.Click += new EventHandler(this.btnInfo_Click);

            this.btnDispensers.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnDispensers.BackColor = SystemColors.Control;
            this.btnDispensers.BorderStyle = BorderStates.angehoben;
            this.btnDispensers.Direction = DockStyle.Top;
            this.btnDispensers.EnableClick = true;
            this.btnDispensers.EnableEnabled = true;
            this.btnDispensers.EnableHover = false;
            this.btnDispensers.EventManager = null;
            this.btnDispensers.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnDispensers.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnDispensers.ImagePosition = ContentAlignment.TopCenter;
            this.btnDispensers.Location = new Point(9, 13);
            this.btnDispensers.MinimumSize = new Size(133, 34);
            this.btnDispensers.Name = "btnDispensers";
            this.btnDispensers.NotificationColor = Color.Transparent;
            this.btnDispensers.PrimärElement = PrimärElementStates.Text;
            this.btnDispensers.Size = new Size(0xf5, 0x26);
            this.btnDispensers.TabIndex = 0;
            this.btnDispensers.Text = "Dispensers";
            this.btnDispensers.TextPosition = ContentAlignment.MiddleCenter;
            this.btnDispensers.Click += new EventHandler(this.btnDispensers_Click);

            this.btnReports.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnReports.BackColor = SystemColors.Control;
            this.btnReports.BorderStyle = BorderStates.angehoben;
            this.btnReports.Direction = DockStyle.Top;
            this.btnReports.EnableClick = true;
            this.btnReports.EnableEnabled = true;
            this.btnReports.EnableHover = false;
            this.btnReports.EventManager = null;
            this.btnReports.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnReports.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnReports.ImagePosition = ContentAlignment.TopCenter;
            this.btnReports.Location = new Point(9, 413);
            this.btnReports.MinimumSize = new Size(133, 34);
            this.btnReports.Name = "btnReports";
            this.btnReports.NotificationColor = Color.Transparent;
            this.btnReports.PrimärElement = PrimärElementStates.Text;
            this.btnReports.Size = new Size(0xf5, 0x26);
            this.btnReports.TabIndex = 8;
            this.btnReports.Text = "Berichte";
            this.btnReports.TextPosition = ContentAlignment.MiddleCenter;
            this.btnReports.Click += new EventHandler(this.btnReports_Click);

            this.btnMeldungen.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.btnMeldungen.BackColor = SystemColors.Control;
            this.btnMeldungen.BorderStyle = BorderStates.angehoben;
            this.btnMeldungen.Direction = DockStyle.Top;
            this.btnMeldungen.EnableClick = true;
            this.btnMeldungen.EnableEnabled = true;
            this.btnMeldungen.EnableHover = false;
            this.btnMeldungen.EventManager = null;
            this.btnMeldungen.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.btnMeldungen.ImageAppearance = ImageAppearanceStates.einfach;
            this.btnMeldungen.ImagePosition = ContentAlignment.TopCenter;
            this.btnMeldungen.Location = new Point(9, 363);
            this.btnMeldungen.MinimumSize = new Size(133, 34);
            this.btnMeldungen.Name = "btnMeldungen";
            this.btnMeldungen.NotificationColor = Color.Transparent;
            this.btnMeldungen.PrimärElement = PrimärElementStates.Text;
            this.btnMeldungen.Size = new Size(0xf5, 0x26);
            this.btnMeldungen.TabIndex = 9;
            this.btnMeldungen.Text = "Meldungen";
            this.btnMeldungen.TextPosition = ContentAlignment.MiddleCenter;
            this.btnMeldungen.Click += new EventHandler(this.btnMeldungen_Click);

            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.Controls.Add(this.btnMeldungen);
            this.Controls.Add(this.btnReports);
            this.Controls.Add(this.btnDispensers);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.btnNass);
            this.Controls.Add(this.btnTrocken);
            this.Controls.Add(this.btnAktuell);
            this.Controls.Add(this.btnLogData);
            this.Controls.Add(this.btnDiagramm);
            this.Controls.Add(this.btnTALNEDOR);
            this.Controls.Add(this.btnGInfo);
            this.Font = new Font("Arial", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Margin = new Padding(4, 30, 4, 4);
            this.MinimumSize = new Size(0xc9, 0x16a);
            this.Name = "panNavi";
            this.Size = new Size(0x11a, 0x20d);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A lowered (abgesenkt) border means pressed and a raised (angehoben) border means not
        /// pressed. These two states are the only record that the PressedButton getter reads back.
        /// </summary>
        private void setButtonStatus(DRAVOVIKButton button, bool pressed)
        {
            if (pressed)
            {
                button.BorderStyle = BorderStates.abgesenkt;
            }
            else
            {
                button.BorderStyle = BorderStates.angehoben;
            }
        }

        /// <summary>
        /// The showSubNavi argument is ignored, so this overload behaves the same as the
        /// two-argument one.
        /// </summary>
        private void setButtonStatus(DRAVOVIKButton button, bool pressed, bool showSubNavi)
        {
            setButtonStatus(button, pressed);
        }

        /// <summary>
        /// Setzt die Texte der Controls anhand einer Liste mit Texten (Sprachdatei).
        /// </summary>
        /// <param name="Source">Liste mit den Texten.</param>
        /// <param name="oldLang">Zuvor verwendete Sprache.</param>
        /// <param name="newLang">Aktuell verwendete Sprache.</param>
        private void setSprache (Languages Source, String oldLang, String newLang)
        {
            // gespeicherte Ressource Updaten, falls aktuelle Sprache die gleiche wie vorher ist
            if (Program.Sprache.Sprache.Equals(oldLang))
            {
                // The shared resource is reloaded only when its stored language equals oldLang.
                // Otherwise the existing Program.Sprache is used for the lookups below.
                Program.Sprache = Languages.MLLanguages.getRessource(true);
            }

            this.btnDispensers.Text = Program.Sprache.getText("panNavi.btnDispensers", "panNavi");
            this.btnGInfo.Text = Program.Sprache.getText("panNavi.btnGInfo", "panNavi");
            this.btnTALNEDOR.Text = Program.Sprache.getText("panNavi.btnTALNEDOR", "panNavi");
            // btnAktuell takes its label from the panNavi.btnTALNEDOR key, the same key used for
            // the hidden btnTALNEDOR.
            this.btnAktuell.Text = Program.Sprache.getText("panNavi.btnTALNEDOR", "panNavi");
            this.btnLogData.Text = Program.Sprache.getText("panNavi.btnLogData", "panNavi");
            this.btnDiagramm.Text = Program.Sprache.getText("panNavi.btnDiagramm", "panNavi");
            this.btnTrocken.Text = Program.Sprache.getText("panNavi.btnTrocken", "panNavi");
            this.btnNass.Text = Program.Sprache.getText("panNavi.btnNass", "panNavi");
            this.btnInfo.Text = Program.Sprache.getText("panNavi.btnInfo", "panNavi");
            this.btnMeldungen.Text = Program.Sprache.getText("panNavi.btnMeldungen", "panNavi");
            this.btnReports.Text = Program.Sprache.getText("panNavi.btnReports", "panNavi");
        }

        private void showSeite(Seiten Seite)
        {            
            try
            {
                // Uses the parent form when it is an ST_VarecoPro, otherwise that form's MDI
                // parent. If neither fits, Form is null and the next dereference throws into the
                // catch below. The same happens if ParentForm itself is null.
                ST_VarecoPro Form = ParentForm as ST_VarecoPro ?? ParentForm.MdiParent as ST_VarecoPro;
                if (Seite.Equals(Seiten.MainForm))
                {
                    Form.panVarecoProNavi.Visible = false;
                }
                
                Form.showSeite(Seite);
                // The highlight moves only after Form.showSeite returns, so a failing page switch
                // leaves the previously pressed button lowered.
                this.PressedButton = Seite;
            }
            catch (Exception e)
            {
                // The full stack trace goes to the log, while the user sees only the localized
                // message and title from the panNavi section.
                Program.writeLog(e.Message + "\r\n" + e.StackTrace, true);
                MessageBox.Show(ParentForm, Program.Sprache.getText("showSeite.Msg_01.Text", "panNavi"), Program.Sprache.getText("showSeite.Msg_01.Titel", "panNavi"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Handles

        private void btnReports_Click(object sender, EventArgs e)
        {
            showSeite(Seiten.Reports);
        }

        private void btnMeldungen_Click(object sender, EventArgs e)
        {
            showSeite(Seiten.Meldungen);
        }
    
        // Eigenschaften

        public Seiten PressedButton
        {
            // Dispensers, GInfo, TALNEDOR and Trocken are checked in that order and return on the
            // first match. The setter normally leaves at most one button lowered.
            get
            {
                if (btnDispensers.BorderStyle == BorderStates.abgesenkt)
                    return Seiten.MainForm;
                if (btnGInfo.BorderStyle == BorderStates.abgesenkt)
                    return Seiten.GInfo;
                if (btnTALNEDOR.BorderStyle == BorderStates.abgesenkt)
                    return Seiten.TALNEDORMessung;
                if (btnTrocken.BorderStyle == BorderStates.abgesenkt)
                    return Seiten.TrockenMessung;

                // For the remaining buttons the last match wins. For example, if both Aktuell and
                // Reports were lowered, the result is Reports. With no lowered button the result
                // is None.
                Seiten seite = Seiten.None;
                if (btnAktuell.BorderStyle == BorderStates.abgesenkt)
                    seite = Seiten.Aktuell;
                if (btnLogData.BorderStyle == BorderStates.abgesenkt)
                    seite = Seiten.LogData;
                if (btnDiagramm.BorderStyle == BorderStates.abgesenkt)
                    seite = Seiten.Diagramm;
                if (btnNass.BorderStyle == BorderStates.abgesenkt)
                    seite = Seiten.Nassmessung;
                if (btnMeldungen.BorderStyle == BorderStates.abgesenkt)
                    seite = Seiten.Meldungen;
                if (btnReports.BorderStyle == BorderStates.abgesenkt)
                    seite = Seiten.Reports;
                return seite;
            }
            set
            {
                // All ten page buttons are raised first, so at most one stays lowered afterwards.
                // btnInfo is never touched, because it opens a dialog rather than a page.
                setButtonStatus(btnDispensers, false);
                setButtonStatus(btnGInfo, false);
                setButtonStatus(btnTALNEDOR, false);
                setButtonStatus(btnTrocken, false);
                setButtonStatus(btnNass, false);
                setButtonStatus(btnAktuell, false);
                setButtonStatus(btnLogData, false);
                setButtonStatus(btnDiagramm, false);
                setButtonStatus(btnReports, false);
                setButtonStatus(btnMeldungen, false);
                
                // Seiten.None or any value without a case leaves every button raised, which is how
                // the constructor starts with nothing pressed.
                switch (value)
                {
                    case Seiten.MainForm:
                        setButtonStatus(btnDispensers, true, false);
                        break;
                    case Seiten.GInfo:
                        setButtonStatus(btnGInfo, true, false);
                        break;
                    case Seiten.TALNEDORMessung:
                        setButtonStatus(btnTALNEDOR, true, true);
                        break;
                    case Seiten.TrockenMessung:
                        setButtonStatus(btnTrocken, true, false);
                        break;
                    case Seiten.Nassmessung:
                        setButtonStatus(btnNass, true, false);
                        break;
                    case Seiten.Aktuell:
                        setButtonStatus(btnAktuell, true, true);
                        break;
                    case Seiten.LogData:
                        setButtonStatus(btnLogData, true, true);
                        break;
                    case Seiten.Diagramm:
                        setButtonStatus(btnDiagramm, true, true);
                        break;
                    case Seiten.Reports:
                        setButtonStatus(btnReports, true, true);
                        break;
                    case Seiten.Meldungen:
                        setButtonStatus(btnMeldungen, true, true);
                        break;
                }
            }
        }
                
    }
}
