using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRAVOVIK.ML;
using DRAVOVIK.TSS.DataBase;
using Microsoft.Win32;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Start des Programms und der Zustand, den alle Seiten teilen: Sprache, Schnittstelle,
    /// Anmeldung, die zuletzt vom Gerät gelesenen Tabellen und kleine Hilfsmethoden. Die Felder
    /// werden auch aus Hintergrundthreads gelesen und geschrieben.
    /// </summary>
    public static class Program
    {
        #region Sprache, Pfade
        public static if_LangRes Sprache;
        /// <summary>
        /// Ordner für Protokolldatei, Datenbank und vorgeschlagene Berichte.
        /// </summary>
        public static string logPath = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly object logSperre = new object();
        #endregion

        #region Schnittstelle und Telegramm
        public static string portName = "";
        public static int BaudRate = 9600;
        public static Parity Parit = Parity.None;
        public static int DataBits = 8;
        public static StopBits StopBit = StopBits.One;
        /// <summary>
        /// Protokollversion und Absender stehen mit je einem Zeichen vor dem XML eines Telegramms.
        /// </summary>
        public static string sProtokollVersion = "1";
        public static string sSender = "0";
        /// <summary>
        /// Der Zapfpunkt, an den die Anfragen gehen.
        /// </summary>
        public static string sReceiver = "";
        public static long TelegrammID = 1;
        public static int VersionID = 1;
        public static int MaxVersionID = 12;
        public static int AttemptCount = 0;
        #endregion

        #region Anmeldung und Verbindung
        public static string UserName = "";
        public static string UserPassword = "";
        public static bool Admin = false;
        public static bool bDeviceConnected = false;
        public static bool bFirstLoad = true;
        public static bool Saved = true;
        /// <summary>
        /// device_id eines Geräts → die Zapfpunkte (Busadressen) dieses Geräts.
        /// </summary>
        public static SortedDictionary<string, List<int>> hComPorts = new SortedDictionary<string, List<int>>();
        public static int iDispenserCount = 0;
        public static string sDispenserCount = "";
        /// <summary>
        /// Zapfpunkt → dessen Einstellungen 1.
        /// </summary>
        public static Hashtable hZapfPunkteSettings1 = new Hashtable();
        #endregion

        #region Vom Gerät gelesene Daten
        public static Hashtable hState = new Hashtable();
        public static Hashtable hSettings1 = new Hashtable();
        public static Hashtable hSettings2 = new Hashtable();
        public static Hashtable hErrorStateA = new Hashtable();
        public static Hashtable hErrorStateB = new Hashtable();
        public static Hashtable hMeasureValuesA = new Hashtable();
        public static Hashtable hMeasureValuesB = new Hashtable();
        public static Hashtable hRefuelLogA = new Hashtable();
        public static Hashtable hRefuelLogB = new Hashtable();
        public static Hashtable hRefuelLogStateA = new Hashtable();
        public static Hashtable hRefuelLogStateB = new Hashtable();
        public static Hashtable hCorrFactorsA = new Hashtable();
        public static Hashtable hCorrFactorsB = new Hashtable();
        public static Hashtable hAutoCaliState = new Hashtable();
        public static SortedDictionary<int, Hashtable> hExternalRefuelLogA = new SortedDictionary<int, Hashtable>();
        public static SortedDictionary<int, Hashtable> hExternalRefuelLogB = new SortedDictionary<int, Hashtable>();
        public static List<ProtokollEintrag> dataLogList_A = new List<ProtokollEintrag>();
        public static List<ProtokollEintrag> dataLogList_B = new List<ProtokollEintrag>();

        public static string GeraeteID = "";
        public static string Bezeichnung = "";
        public static string Strasse = "";
        public static string PLZ = "";
        public static string Ort = "";
        public static string Typ = "";
        public static string Baujahr = "";
        public static string SerialNo = "";
        public static string NameSeiteA = "";
        public static string NameSeiteB = "";
        public static string pulseType = "";

        public static bool bSystemError_A = false;
        public static bool bSystemError_B = false;
        public static bool bSystemErrorDisplayed = false;
        public static bool bWithoutVRMonitoring = false;
        public static bool bFrequency = false;
        public static bool bProportional = false;
        public static bool bDeviceExtA = false;
        public static bool bDeviceExtB = false;
        public static string deviceReadModeA = "";
        public static string deviceReadModeB = "";
        #endregion

        #region Start
        /// <summary>
        /// Argumente: die Namen der Schnittstellen, die die Anmeldung absucht (z. B.
        /// /tmp/ttyVARECO0); ohne Argumente alle, die das System meldet.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Das Logo des Berichts wird relativ zum Arbeitsverzeichnis geladen.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(Program).Assembly.Location));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ST_VarecoPro hauptfenster = createHauptfenster(args);

            // Lizenzprüfung: ohne gültigen Freischaltcode der Registrierungsdialog; endet er nicht
            // mit OK, endet das Programm. Der Dialog wird freigegeben: unter Mono greifen seine
            // Meldungsfenster sonst beim Finalisieren auf ihn zu.
            string PID = Environment.MachineName;
            if (!isLizenz(PID))
            {
                using (frmSerial registrierung = new frmSerial(PID))
                {
                    if (registrierung.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            Application.Run(hauptfenster);
        }

        /// <summary>
        /// Prüft den unter HKLM\frmSerial.rkey gespeicherten Freischaltcode wie frmSerial.btnOK_Click:
        /// er gilt nur, wenn sein Schlüssel mit "MONITOR", der Produkt-ID und '\0' beginnt.
        /// </summary>
        private static bool isLizenz(string PID)
        {
            using (RegistryKey ikey = Registry.LocalMachine.OpenSubKey(frmSerial.rkey))
            {
                byte[] code = ikey == null ? null : ikey.GetValue(frmSerial.rval) as byte[];
                return code != null && keydest(code).StartsWith("MONITOR" + PID + "\0", StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Bereitet vor, was die Fenster brauchen (Datumsformat, Ordner, Sprache, Datenbank), und
        /// baut das Hauptfenster mit der Liste der Schnittstellen. Die Umgebungsvariable
        /// VARECOPLUS_DATA legt einen anderen Ordner für Datenbank und Protokoll fest als den des
        /// Programms.
        /// </summary>
        public static ST_VarecoPro createHauptfenster(string[] args)
        {
            string programmOrdner = Path.GetDirectoryName(typeof(Program).Assembly.Location);

            // Das Programm ist für die deutsche Kultur geschrieben (Dezimalkomma in Eingaben und
            // Listen), auf jedem Rechner. RefuelDate wird als Text im Datumsformat der Kultur
            // gespeichert und verglichen; mit Jahr-Monat-Tag und 24 Stunden sortiert der Text wie
            // das Datum.
            CultureInfo kultur = new CultureInfo("de-DE", false);
            kultur.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            kultur.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            Thread.CurrentThread.CurrentCulture = kultur;
            CultureInfo.DefaultThreadCurrentCulture = kultur;

            // Wie unter Windows: eine Ausnahme in einem Ereignis zeigt den Dialog von Windows Forms,
            // das Programm läuft weiter (Mono beendet es sonst).
            Application.ThreadException -= zeigeAusnahme;
            Application.ThreadException += zeigeAusnahme;

            string datenOrdner = Environment.GetEnvironmentVariable("VARECOPLUS_DATA");
            logPath = string.IsNullOrEmpty(datenOrdner) ? programmOrdner : datenOrdner;
            Directory.CreateDirectory(logPath);

            // Jedes Fenster liest seine Texte schon im Konstruktor.
            if (Languages.MLLanguages == null)
            {
                Languages.createLanguages(Path.Combine(programmOrdner, "Sprachen.zip"));
            }
            Sprache = Languages.MLLanguages.getRessource(true);

            DBConnect.Datenbankdatei = Path.Combine(logPath, "VarecoPlus.db3");
            DBConnect.Schemadatei = Path.Combine(programmOrdner, "Schema.sql");
            new DBConnect();

            return new ST_VarecoPro(new List<string>(args.Length > 0 ? args : SerialPort.GetPortNames()));
        }

        /// <summary>
        /// Zeigt eine Ausnahme aus einem Ereignis im ThreadExceptionDialog; dessen Abort beendet
        /// das Programm, sonst läuft es weiter.
        /// </summary>
        private static void zeigeAusnahme(object sender, ThreadExceptionEventArgs e)
        {
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
            {
                if (dialog.ShowDialog() == DialogResult.Abort)
                {
                    Application.Exit();
                }
            }
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Schreibt eine Zeile in VarecoPlus.log im Ordner logPath; isError unterscheidet Fehler
        /// von Ablaufmeldungen.
        /// </summary>
        public static void writeLog(string text, bool isError)
        {
            lock (logSperre)
            {
                try
                {
                    File.AppendAllText(Path.Combine(logPath, "VarecoPlus.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, isError ? "FEHLER" : "INFO  ", text, Environment.NewLine));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Gibt an, ob die eingestellte Schnittstelle portName vorhanden ist.
        /// </summary>
        public static bool isComPort()
        {
            return Array.IndexOf(SerialPort.GetPortNames(), portName) >= 0 || File.Exists(portName);
        }

        public static Hashtable getState(CommunicationManager comm)
        {
            return comm.sendStateRequest();
        }

        /// <summary>
        /// Liest die Einstellungen 1 oder 2 des Zapfpunkts sReceiver; leer bei Fehler.
        /// </summary>
        public static Hashtable getSettings(CommunicationManager comm, int iTabelle)
        {
            switch (iTabelle)
            {
                case 1:
                    return comm.sendGetSettings1Request();
                case 2:
                    return comm.sendGetSettings2Request();
                default:
                    return new Hashtable();
            }
        }

        /// <summary>
        /// Sucht wie der erste Lauf von frmG_Info die Protokollversion: von 1 aufwärts bis zur
        /// ersten abgelehnten Anmeldung oder bis MaxVersionID. Setzt VersionID (mindestens 1) und
        /// gibt sie zurück.
        /// </summary>
        public static int setVersion(CommunicationManager comm)
        {
            int iVersion = 0;
            while (iVersion < MaxVersionID && comm.sendAccessRequest(UserName, UserPassword, iVersion + 1) == CommunicationManager.SUCCESSFUL)
            {
                iVersion++;
            }
            VersionID = Math.Max(iVersion, 1);
            return VersionID;
        }

        /// <summary>
        /// Schreibt den Grund einer fehlgeschlagenen Anmeldung (Rückgabe von sendAccessRequest)
        /// ins Protokoll.
        /// </summary>
        public static void AnalyseAccessError(int iError)
        {
            string sError;
            switch (iError)
            {
                case -1:
                    sError = "No serial port found.";
                    break;
                case 1:
                    sError = "Denied, unknown user.";
                    break;
                case 2:
                    sError = "Denied, wrong password.";
                    break;
                case 3:
                    sError = "Denied, not logged in.";
                    break;
                default:
                    sError = "Denied, unknown error.";
                    break;
            }
            writeLog("Access error " + iError + ": " + sError, true);
        }

        /// <summary>
        /// Wertet das Fehlerwort einer Seite aus dem Status aus: ein Wert ungleich 0 ist ein
        /// Systemfehler (thermische Überlastung) dieser Seite.
        /// </summary>
        public static void getSystemError(string errorWord, string side)
        {
            int iFehler;
            bool bFehler = int.TryParse(errorWord, out iFehler) && iFehler != 0;
            if (side == "a")
            {
                bSystemError_A = bFehler;
            }
            else if (side == "b")
            {
                bSystemError_B = bFehler;
            }
        }

        /// <summary>
        /// Der Lesemodus des externen Tankprotokolls ("last" oder "from").
        /// </summary>
        public static string getDeviceReadMode(string readMode)
        {
            return readMode ?? "";
        }

        /// <summary>
        /// Eine Dauer in ms als Stunden:Minuten:Sekunden, z. B. 3723000 → "1:02:03".
        /// </summary>
        public static string MS2String(int ms)
        {
            TimeSpan ts = TimeSpan.FromMilliseconds(ms);
            return string.Format("{0}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
        }

        /// <summary>
        /// Ordnet die Tankungen nach Datum (älteste zuerst); bei refuelCount > 0 bleiben nur die
        /// neuesten refuelCount. Einträge ohne gültiges Datum (leere Plätze im Protokoll, z. B.
        /// Monat 0) werden verworfen.
        /// </summary>
        public static List<ProtokollEintrag> ProtokollAufrauemen(List<ProtokollEintrag> data, int refuelCount)
        {
            List<ProtokollEintrag> liste = data.Where(p => p.DatumGueltig).OrderBy(p => p.getDatum()).ToList();
            if (refuelCount > 0 && liste.Count > refuelCount)
            {
                liste.RemoveRange(0, liste.Count - refuelCount);
            }
            return liste;
        }

        /// <summary>
        /// Entschlüsselt einen Freischaltcode von frmSerial. Das Verfahren ist nicht Teil des
        /// Quelltextes: jeder Code wird abgelehnt (leerer Schlüssel), die Lizenzprüfung bleibt.
        /// </summary>
        public static string keydest(byte[] code)
        {
            return string.Empty;
        }
        #endregion
    }
}
