/*
 * Tests the refuel log page and the diagram page through the real main window. Each window test
 * logs in with Hauptfenster.Anmelden, sets the static Program.sReceiver to pick a device address,
 * opens a page with showSeite and then drives its controls. Log results are read back by saving a
 * side through its save dialog into a temporary HTML file (Speichern) and pulling the timestamps
 * out of the table (Tankungen). Diagram results come from the ZedGraph curves nested inside the
 * chart (Linien). The last test calls Program.ProtokollAufrauemen directly and opens no window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DRAVOVIK.TALNEDOR.VarecoPlus;
using Xunit;
using ZedGraph;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Tankprotokoll (frmLogData) und Diagramm (frmDiagramm) gegen den Stand-in: 000101 (Adresse 1)
    /// hat ein internes Protokoll mit 3 Tankungen auf Seite a und 2 auf Seite b, 000102 (Adresse 3)
    /// ein externes mit 3 und 2 (stubs/Device/device.xml).
    /// </summary>
    [Collection( "Geraet" )]
    public class LogDataTests
    {
        private readonly Geraet geraet;

        public LogDataTests( Geraet g ) {
            geraet = g;
        }

        /// <summary>
        /// Klickt btnSpeichern_A/_B, gibt im Dateidialog einen neuen Dateinamen ein und liefert den
        /// Inhalt der geschriebenen Datei.
        /// </summary>
        private static String Speichern( Form seite, String seiteAB ) {
            // The GUID gives every call a file name that does not exist yet, so the dialog has no
            // existing file to overwrite and the saves of side A and side B never share a file.
            String datei = Path.Combine( Path.GetTempPath(), "logdata_" + Guid.NewGuid().ToString( "N" ) + ".html" );
            // saveFileDialog1 is a private field of frmLogData, so it is read by reflection; the
            // callback below must fill in this same instance, the one the click handler shows.
            FileDialog fd = (FileDialog)typeof( frmLogData ).GetField( "saveFileDialog1", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( seite );
            // Meldungen runs the click, passes each dialog that opens to the callback and returns
            // the texts of the message boxes shown in the meantime.
            List<String> meldungen = Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnSpeichern_" + seiteAB ), dialog: f => {
                // Mono: Dateiname und Speichern-Knopf sind Felder des FileDialog
                ((Control)typeof( FileDialog ).GetField( "fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( fd )).Text = datei;
                ((Button)typeof( FileDialog ).GetField( "openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( fd )).PerformClick();
            } );
            // An empty list means the save raised no message box; if one did, the file below would
            // likely be missing.
            Assert.Empty( meldungen );
            String html = File.ReadAllText( datei );
            // The file is deleted right after reading, so repeated calls leave nothing behind in
            // the temp folder.
            File.Delete( datei );
            return html;
        }

        /// <summary>
        /// Datum und Uhrzeit der Tankungen in der Tabelle, in ihrer Reihenfolge.
        /// </summary>
        private static String[] Tankungen( String html ) {
            // Takes the text of every table cell that opens a row with align="left", in document
            // order; a log with no refuels gives an empty array, and a cell containing '<' would
            // not match.
            return Regex.Matches( html, "<tr><td align=\"left\">([^<]*)</td>" ).Cast<Match>().Select( m => m.Groups[1].Value ).ToArray();
        }

        private static String D( int monat, int tag, int h, int m, int s ) {
            // The year is fixed at 2024 and the text uses the current culture's default format, so
            // the expected values follow the same culture as the page under test.
            return new DateTime( 2024, monat, tag, h, m, s ).ToString();
        }

        [Fact]
        public void InternesProtokollZeigtDieNeuestenTankungenJeSeiteUndSpeichertSie() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                // sReceiver is static and shared by all pages, so it is set before any page opens;
                // address 1 is the device with the internal log.
                Program.sReceiver = "1";
                // Die Geräte-Info liest die Gerätedaten für den Kopf der Tabelle
                hf.showSeite( Seiten.GInfo );
                // Waits until the device info page has read the device ID, because the saved table
                // header must contain 000101.
                Oberflaeche.Warten( () => Program.GeraeteID == "000101" );
                hf.showSeite( Seiten.LogData );
                Form seite = hf.MdiChildren.Single();

                // With the default count, side A lists all three refuels, oldest first.
                String htmlA = Speichern( seite, "A" );
                Assert.Equal( new[] { D( 3, 4, 8, 1, 2 ), D( 3, 5, 9, 41, 12 ), D( 3, 6, 17, 20, 45 ) }, Tankungen( htmlA ) );
                Assert.Contains( "000101", htmlA );
                Assert.Contains( "Station Nord", htmlA );

                // Count 2 followed by Generate reloads both sides; of side A's three refuels (3/4,
                // 3/5, 3/6) only the two newest, 3/5 and 3/6, remain.
                Hauptfenster.Finde<Control>( seite, "textRefuelCount" ).Text = "2";
                Oberflaeche.Klicken( seite, "btnGenerate" );
                htmlA = Speichern( seite, "A" );
                String htmlB = Speichern( seite, "B" );
                Assert.Equal( new[] { D( 3, 5, 9, 41, 12 ), D( 3, 6, 17, 20, 45 ) }, Tankungen( htmlA ) );
                Assert.Equal( new[] { D( 3, 4, 10, 15, 30 ), D( 3, 6, 12, 2, 9 ) }, Tankungen( htmlB ) );
                // Seite b: Fehlerzähler 3; Menge 41,00 l, Fehlerquote (3690-4100)/4100 = -10,0 %
                Assert.Contains( "<td width=\"100\" align=\"left\">3</td>", htmlB );
                // ToString uses the current culture, so the expected amount appears as 41,00 under
                // a German culture and 41.00 under an English one, just as the page writes it.
                Assert.Contains( ">" + 41.0.ToString( "0.00" ) + "<", htmlB );
                Assert.Contains( ">" + ( -10.0 ).ToString( "0.0" ) + "<", htmlB );
            }
        }

        [Fact]
        public void AusnahmeImHandlerZeigtDenDialogUndDasProgrammLaeuftWeiter() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                // Address 1 again; this test only needs a loaded page that has a print button.
                Program.sReceiver = "1";
                hf.showSeite( Seiten.LogData );
                Form seite = hf.MdiChildren.Single();
                // Drucken: Monos WebBrowser hat keinen Druckdialog und wirft im Klick-Handler.
                List<Form> dialoge = new List<Form>();
                // Mausklick is used here instead of Klicken. The wait runs for up to 10 s and ends
                // as soon as one dialog has arrived or the main window is gone, so the test cannot
                // hang.
                Oberflaeche.Meldungen( () => {
                    Oberflaeche.Mausklick( seite, "btnDrucken_A" );
                    Oberflaeche.Warten( () => dialoge.Count > 0 || hf.IsDisposed, 10000 );
                }, dialog: f => {
                    dialoge.Add( f );
                    // Ignore on a ThreadExceptionDialog means "continue", so the application keeps
                    // running instead of quitting.
                    f.DialogResult = DialogResult.Ignore;
                } );
                // Exactly one dialog, of the WinForms exception type, the main window still alive
                // and the same page still its only MDI child.
                Assert.IsType<ThreadExceptionDialog>( dialoge.Single() );
                Assert.False( hf.IsDisposed );
                Assert.Same( seite, hf.MdiChildren.Single() );

                // Eine leere Anzahl wirft nicht.
                Hauptfenster.Finde<Control>( seite, "textRefuelCount" ).Text = "";
                // Generate with an empty count must not end in an exception; the page stays usable
                // for the next step.
                Oberflaeche.Klicken( seite, "btnGenerate" );
                Hauptfenster.Finde<Control>( seite, "textRefuelCount" ).Text = "2";
                Oberflaeche.Mausklick( seite, "btnGenerate" );
                // Polls by saving side A again and again until it shows exactly two refuels, so
                // the loading that follows the click has time to finish.
                Oberflaeche.Warten( () => Tankungen( Speichern( seite, "A" ) ).Length == 2, 10000 );
            }
        }

        [Fact]
        public void ExternesProtokollWaehltDieTankungenJeLesemodus() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                // Address 3 is the device with the external log, which reads refuels by date.
                Program.sReceiver = "3";
                hf.showSeite( Seiten.LogData );
                Form seite = hf.MdiChildren.Single();
                // Only the external log shows the date-selection panel.
                Assert.True( Hauptfenster.Finde<Control>( seite, "panelDataFromDate" ).Visible );

                // Neueste 2
                Hauptfenster.Finde<Control>( seite, "textLastRefuels" ).Text = "2";
                // Newest 2 per side: side A holds 3/1, 3/2 and an older one, side B holds 3/3, 3/5
                // and an older one.
                Oberflaeche.Klicken( seite, "btnGenerateByDate" );
                Assert.Equal( new[] { D( 3, 1, 13, 12, 44 ), D( 3, 2, 18, 30, 5 ) }, Tankungen( Speichern( seite, "A" ) ) );
                Assert.Equal( new[] { D( 3, 3, 6, 59, 59 ), D( 3, 5, 20, 5, 17 ) }, Tankungen( Speichern( seite, "B" ) ) );

                // Von 01.03. 00:00 bis 02.03. 18:30 (einschließlich der ganzen Minute)
                Hauptfenster.Finde<RadioButton>( seite, "rbLastRefuelsFromTo" ).Checked = true;
                Hauptfenster.Finde<DateTimePicker>( seite, "dtpRefuelDateFrom" ).Value = new DateTime( 2024, 3, 1, 0, 0, 0 );
                // The upper bound is 18:30:00, but 18:30:05 is still included because the whole
                // minute counts; side B's refuels (3/3 and 3/5) lie outside the range.
                Hauptfenster.Finde<DateTimePicker>( seite, "dtpRefuelDateTo" ).Value = new DateTime( 2024, 3, 2, 18, 30, 0 );
                Oberflaeche.Klicken( seite, "btnGenerateByDate" );
                Assert.Equal( new[] { D( 3, 1, 13, 12, 44 ), D( 3, 2, 18, 30, 5 ) }, Tankungen( Speichern( seite, "A" ) ) );
                Assert.Empty( Tankungen( Speichern( seite, "B" ) ) );

                // Seit 02.03. 00:00
                Hauptfenster.Finde<RadioButton>( seite, "rbLastRefuelsSince" ).Checked = true;
                Hauptfenster.Finde<DateTimePicker>( seite, "dtpRefuelDateSince" ).Value = new DateTime( 2024, 3, 2, 0, 0, 0 );
                Oberflaeche.Klicken( seite, "btnGenerateByDate" );
                // Since 3/2 00:00: side A keeps only 3/2 18:30:05, while side B keeps both of its
                // refuels.
                Assert.Equal( new[] { D( 3, 2, 18, 30, 5 ) }, Tankungen( Speichern( seite, "A" ) ) );
                Assert.Equal( new[] { D( 3, 3, 6, 59, 59 ), D( 3, 5, 20, 5, 17 ) }, Tankungen( Speichern( seite, "B" ) ) );
            }
        }

        /// <summary>
        /// Die Werte der drei Linien des Diagramms einer Seite, wie ZedGraph sie zeichnet:
        /// untere und obere Grenze, Fehlerquote.
        /// </summary>
        private static double[][] Linien( Form seite, String tab ) {
            // The tab page holds exactly one TeeChart control, which holds exactly one
            // ZedGraphControl; Single fails the test if either is missing or duplicated.
            ZedGraphControl zg = Hauptfenster.Finde<Control>( seite, tab ).Controls.OfType<Steema.TeeChart.TChart>().Single().Controls.OfType<ZedGraphControl>().Single();
            // One array per curve, in CurveList order, each holding that curve's Y values point by
            // point.
            return zg.GraphPane.CurveList.Select( c => Enumerable.Range( 0, c.Points.Count ).Select( i => c.Points[i].Y ).ToArray() ).ToArray();
        }

        [Fact]
        public void DiagrammZeigtDieFehlerquoteJeSeiteMitGrenzlinien() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Program.sReceiver = "1";
                hf.showSeite( Seiten.Diagramm );
                Form seite = hf.MdiChildren.Single();
                // Maximiert und angedockt würde die Seite unter Mono endlos neu angeordnet und nie gezeichnet
                Assert.Equal( FormWindowState.Normal, seite.WindowState );
                double[][] a = Linien( seite, "tabPage1" ), b = Linien( seite, "tabPage2" );
                // Fehlerquote = (Gas - Benzin) / Benzin in 1/10 %, z. B. (4420 - 4512) / 4512 = -2,0 %
                Assert.Equal( new[] { -15.0, -15, -15 }, a[0] );
                Assert.Equal( new[] { 15.0, 15, 15 }, a[1] );
                // For example, (4420 - 4512) / 4512 = -0.0204, shown as -2.0. The limit lines
                // repeat ±15 once per refuel, so side A has three points on every line.
                Assert.Equal( new[] { -2.0, -2.1, 1.4 }, a[2] );
                // Side B's -10.0 is the same refuel checked in the log test: (3690 - 4100) / 4100.
                Assert.Equal( new[] { -1.8, -10.0 }, b[2] );
            }
        }

        [Fact]
        public void DiagrammOhneAntwortBleibtLeer() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Program.sReceiver = "1";
                hf.showSeite( Seiten.Diagramm );
                Form seite = hf.MdiChildren.Single();
                // An Adresse 9 antwortet kein Gerät: die Tankung kommt leer zurück
                Program.sReceiver = "9";
                Hauptfenster.Finde<Control>( seite, "textRefuelCount" ).Text = "1";
                Oberflaeche.Klicken( seite, "btnGenerate" );
                // Every curve on both tabs must be empty, limit lines included.
                Assert.All( Linien( seite, "tabPage1" ).Concat( Linien( seite, "tabPage2" ) ), Assert.Empty );
            }
        }

        [Fact]
        public void ProtokollAufrauemenOrdnetNachDatumBehaeltDieNeuestenUndVerwirftUngueltige() {
            // Builds an entry from a flag, a date array of year, month, day, hour, minute and
            // second, and nine zero readings; every entry here falls at 12:00.
            Func<int, int, ProtokollEintrag> tankung = ( monat, tag ) => new ProtokollEintrag( true, new[] { 2024, monat, tag, 12, 0, 0 }, new float[9] );
            ProtokollEintrag alt = tankung( 3, 4 ), mitte = tankung( 3, 5 ), neu = tankung( 3, 6 );
            // Ein leerer Platz im Protokoll (Monat und Tag 0)
            List<ProtokollEintrag> daten = new List<ProtokollEintrag> { neu, tankung( 0, 0 ), alt, mitte };
            // With -1 every valid entry is kept, sorted by date and oldest first; with 2 only the
            // two newest are kept. In both cases the entry with month and day 0 is dropped.
            Assert.Equal( new[] { alt, mitte, neu }, Program.ProtokollAufrauemen( daten, -1 ) );
            Assert.Equal( new[] { mitte, neu }, Program.ProtokollAufrauemen( daten, 2 ) );
        }
    }
}
