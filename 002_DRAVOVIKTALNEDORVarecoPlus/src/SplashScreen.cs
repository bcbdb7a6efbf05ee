using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Hinweisfenster während langer Gerätezugriffe. Es läuft in einem eigenen Thread, weil die
    /// Seiten währenddessen ihren eigenen (oder einen Hintergrund-) Thread blockieren; beide
    /// Methoden dürfen aus jedem Thread aufgerufen werden.
    /// </summary>
    public class SplashScreen : Form
    {
        private static readonly object sperre = new object();
        private static Thread thSplash;
        private static bool bSichtbar;
        private static double dWert;
        private static string sTitel = "";

        private Label lblTitel;
        private ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Zeigt das Fenster (falls es nicht schon zu sehen ist) mit dem Fortschritt 0.
        /// </summary>
        public static void ShowSplashScreen()
        {
            lock (sperre)
            {
                bSichtbar = true;
                dWert = 0;
                if (Program.Sprache != null)
                {
                    sTitel = Program.Sprache.getText("Main.Msg_01.Titel", "Program");
                }
                if (thSplash == null)
                {
                    thSplash = new Thread(splashThread);
                    thSplash.IsBackground = true;
                    thSplash.SetApartmentState(ApartmentState.STA);
                    thSplash.Start();
                }
            }
        }

        /// <summary>
        /// Setzt den Fortschritt (0 bis 1); 1 heißt fertig und schließt das Fenster.
        /// </summary>
        public static void SetValue(double wert)
        {
            lock (sperre)
            {
                dWert = wert;
                if (wert >= 1)
                {
                    bSichtbar = false;
                }
            }
        }

        private static void splashThread()
        {
            while (true)
            {
                lock (sperre)
                {
                    // Erst hier endet der Thread, so dass ein ShowSplashScreen während des
                    // Schließens das Fenster wieder öffnet.
                    if (!bSichtbar)
                    {
                        thSplash = null;
                        return;
                    }
                }
                Application.Run(new SplashScreen());
            }
        }

        private SplashScreen()
        {
            InitializeComponent();
            this.lblTitel.Text = sTitel;
        }

        /// <summary>
        /// Übernimmt den Zustand aus den statischen Feldern.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            lock (sperre)
            {
                if (!bSichtbar)
                {
                    this.timer1.Stop();
                    this.Close();
                    return;
                }
                if (dWert > 0)
                {
                    this.progressBar1.Style = ProgressBarStyle.Continuous;
                    this.progressBar1.Value = (int)(dWert * 100);
                }
                else
                {
                    this.progressBar1.Style = ProgressBarStyle.Marquee;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer1.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitel = new Label();
            this.progressBar1 = new ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer();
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
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.timer1.Enabled = true;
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
