using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Das Hauptfenster: links die Navigation, unten Fortschrittsbalken und Statustext, in der
    /// Mitte jeweils eine Seite als randloses MDI-Kind, das die Fläche füllt. Es beginnt mit der
    /// Anmeldung.
    /// </summary>
    public class ST_VarecoPro : Form
    {
        public panNavi panVarecoProNavi;
        public ToolStripProgressBar toolStripProgressBar1;
        public ToolStripStatusLabel toolStripStatusLabel1;
        private StatusStrip statusStrip1;

        /// <summary>
        /// Die Schnittstellen, die die Anmeldung absucht.
        /// </summary>
        private List<string> comPortList;

        public ST_VarecoPro(List<string> portList)
        {
            comPortList = portList;
            InitializeComponent();
            this.Text = Program.Sprache.getText("Main.Msg_01.Titel", "Program");
            showSeite(Seiten.Passwort);
        }

        /// <summary>
        /// Schließt die angezeigte Seite und zeigt die neue. Die alte wird zuerst geschlossen,
        /// weil jede Seite in ihrem Konstruktor die Schnittstelle öffnet. Für Nassmessung und
        /// Meldungen gibt es keine Seite.
        /// </summary>
        public void showSeite(Seiten Seite)
        {
            if (Seite == Seiten.Nassmessung || Seite == Seiten.Meldungen || Seite == Seiten.None)
            {
                return;
            }

            foreach (Form f in this.MdiChildren)
            {
                f.Close();
            }

            Form neueSeite = null;
            switch (Seite)
            {
                case Seiten.Passwort:
                    neueSeite = new Anmeldung(comPortList);
                    break;
                case Seiten.MainForm:
                    neueSeite = new MainForm(Program.hComPorts, Program.portName);
                    break;
                case Seiten.GInfo:
                    neueSeite = new frmG_Info();
                    break;
                case Seiten.Aktuell:
                case Seiten.TALNEDORMessung:
                    neueSeite = new frmAktuell(toolStripProgressBar1, toolStripStatusLabel1);
                    break;
                case Seiten.LogData:
                    neueSeite = new frmLogData(toolStripProgressBar1, toolStripStatusLabel1);
                    break;
                case Seiten.Diagramm:
                    neueSeite = new frmDiagramm(toolStripProgressBar1, toolStripStatusLabel1);
                    break;
                case Seiten.TrockenMessung:
                    neueSeite = new frmTrockenMessung();
                    break;
                case Seiten.Reports:
                    neueSeite = new frmReports();
                    break;
            }

            neueSeite.MdiParent = this;
            // frmDiagramm maximiert sich beim Einhängen selbst; maximiert und mit Dock.Fill wird die
            // Seite unter Mono endlos um den Rand größer und kleiner und nie gezeichnet. Dock.Fill
            // allein füllt den Bereich schon.
            neueSeite.WindowState = FormWindowState.Normal;
            neueSeite.FormBorderStyle = FormBorderStyle.None;
            neueSeite.Dock = DockStyle.Fill;
            // MainForm und Anmeldung sind AutoSize; mit Dock.Fill berechnet Mono Seite und MdiClient
            // dann ohne Ende neu und zeichnet fortwährend, DoEvents kehrt nicht zurück.
            neueSeite.AutoSize = false;
            neueSeite.Show();
        }

        private void InitializeComponent()
        {
            this.panVarecoProNavi = new panNavi();
            this.statusStrip1 = new StatusStrip();
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panVarecoProNavi
            // 
            this.panVarecoProNavi.Dock = DockStyle.Left;
            this.panVarecoProNavi.Name = "panVarecoProNavi";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new Size(200, 16);
            // Die Seiten rufen PerformStep einmal je Eintrag auf, Maximum ist die Anzahl.
            this.toolStripProgressBar1.Step = 1;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripProgressBar1, this.toolStripStatusLabel1 });
            this.statusStrip1.Name = "statusStrip1";
            // 
            // ST_VarecoPro
            // 
            this.ClientSize = new Size(1024, 740);
            this.Controls.Add(this.panVarecoProNavi);
            this.Controls.Add(this.statusStrip1);
            this.IsMdiContainer = true;
            this.Name = "ST_VarecoPro";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
