using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Hinweisfenster während langer Gerätezugriffe. Es gehört dem Thread der Oberfläche (Mono
    /// verträgt keinen zweiten Oberflächen-Thread); Aufrufe aus einem Hintergrund-Thread werden an
    /// das Hauptfenster weitergereicht. Während die Seite den Thread blockiert, zeigt es den
    /// zuletzt gesetzten Stand.
    /// </summary>
    public class SplashScreen : Form
    {
        private static SplashScreen fenster;

        private Label lblTitel;
        private ProgressBar progressBar1;

        /// <summary>
        /// Zeigt das Fenster (falls es nicht schon zu sehen ist) mit dem Fortschritt 0.
        /// </summary>
        public static void ShowSplashScreen()
        {
            if (imOberflaechenThread(ShowSplashScreen))
            {
                return;
            }
            if (fenster == null)
            {
                fenster = new SplashScreen();
                fenster.Show();
            }
            fenster.setWert(0);
        }

        /// <summary>
        /// Setzt den Fortschritt (0 bis 1); 1 heißt fertig und schließt das Fenster.
        /// </summary>
        public static void SetValue(double wert)
        {
            if (imOberflaechenThread(delegate { SetValue(wert); }) || fenster == null)
            {
                return;
            }
            if (wert >= 1)
            {
                fenster.Close();
                fenster = null;
            }
            else
            {
                fenster.setWert(wert);
            }
        }

        /// <summary>
        /// Aus einem Hintergrund-Thread: reicht aufruf an den Thread des Hauptfensters weiter und
        /// gibt true zurück.
        /// </summary>
        private static bool imOberflaechenThread(MethodInvoker aufruf)
        {
            Form haupt = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (haupt != null && haupt.InvokeRequired)
            {
                haupt.BeginInvoke(aufruf);
                return true;
            }
            return false;
        }

        private SplashScreen()
        {
            InitializeComponent();
            if (Program.Sprache != null)
            {
                this.lblTitel.Text = Program.Sprache.getText("Main.Msg_01.Titel", "Program");
            }
        }

        private void setWert(double wert)
        {
            this.progressBar1.Value = (int)(wert * 100);
            this.Refresh();
        }

        private void InitializeComponent()
        {
            this.lblTitel = new Label();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            // 
            // lblTitel
            // 
            this.lblTitel.Font = new Font("Arial", 18F, FontStyle.Bold | FontStyle.Italic);
            this.lblTitel.ForeColor = Color.FromArgb(180, 45, 44);
            this.lblTitel.Location = new Point(12, 20);
            this.lblTitel.Name = "lblTitel";
            this.lblTitel.Size = new Size(376, 40);
            this.lblTitel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(24, 80);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(352, 20);
            // 
            // SplashScreen
            // 
            this.ClientSize = new Size(400, 120);
            this.Controls.Add(this.lblTitel);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
