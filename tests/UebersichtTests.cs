/*
 * Tests the login page, the overview and the transfer of refuelings into the database. They run
 * against the Geraet fixture's two devices: 000101 with points 1 and 2, and 000102 with points 3
 * and 4. Static Program state starts as after a fresh start for each test. Tests that skip the
 * first-load transfer set bFirstLoad to false before logging in. Helpers type into the login page
 * and answer the dispenser count dialog, double-click a point box by reflection, and fire the
 * timerDB handler and wait for its run to end. Doppelklicken is also used by the device page
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVOVIK.TALNEDOR.VarecoPlus;
using DRAVOVIK.TSS.DataBase;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Anmeldung, Übersicht (MainForm) und das Übernehmen der Tankungen gegen den Stand-in: zwei
    /// Geräte, Zapfpunkte 1 und 2 (000101, beide ohne Fehler), 3 (gesperrt, Sperrzeit läuft) und
    /// 4 (gesperrt, Sperrzeit abgelaufen).
    /// </summary>
    [Collection( "Geraet" )]
    public class UebersichtTests
    {
        private readonly Geraet geraet;

        public UebersichtTests( Geraet g ) {
            geraet = g;
            // xUnit creates a new instance for every test, so this reset runs before each one.
            NeuerProzess();
        }

        /// <summary>
        /// Setzt den geteilten Zustand in Program auf den eines frisch gestarteten Programms. Tests
        /// ohne den Lauf, der Tankungen übernimmt, setzen danach bFirstLoad = false.
        /// </summary>
        private static void NeuerProzess() {
            // Empty receiver, no known points and version 1, as before the first login.
            Program.sReceiver = "";
            Program.iDispenserCount = 0;
            Program.VersionID = 1;
            // true makes the first overview run transfer the refuelings.
            Program.bFirstLoad = true;
            // A new table drops settings left by the previous test.
            Program.hSettings1 = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Meldet mit benutzer/passwort auf der Anmeldeseite an; fragt der Dialog nach der Zahl der
        /// Zapfpunkte, geht er an zaehler. Gibt die Meldungen zurück.
        /// </summary>
        private static List<String> Anmelden( Form seite, String benutzer, String passwort, Action<Form> zaehler ) {
            Hauptfenster.Finde<Control>( seite, "txtBenutzer" ).Text = benutzer;
            Hauptfenster.Finde<Control>( seite, "txtPasswort" ).Text = passwort;
            // Only frmDispenserCount is handed to zaehler; other dialogs are left to Meldungen.
            return Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnAnmelden" ), dialog: f => {
                if( f is frmDispenserCount ) {
                    zaehler( f );
                }
            } );
        }

        private static void Anzahl( Form f, String anzahl ) {
            // Enters the count and closes the dialog with btnClose.
            Hauptfenster.Finde<Control>( f, "txtDispenserCount" ).Text = anzahl;
            Oberflaeche.Klicken( f, "btnClose" );
        }

        /// <summary>
        /// Doppelklick wie mit der Maus auf die Mitte des Kastens eines Zapfpunkts (er trifft das
        /// vorderste Steuerelement dort); es muss sich frmLogin öffnen, das benutzer/passwort bekommt.
        /// </summary>
        internal static void Doppelklicken( Form uebersicht, String name, String benutzer, String passwort ) {
            Control p = Hauptfenster.Finde<Control>( uebersicht, name );
            // Centre of the box in the overview's client coordinates; a box at (20,30) of size
            // 100×40 gives (70,50). GetChildAtPoint returns the frontmost control there, which
            // need not be p.
            Control c = uebersicht.GetChildAtPoint( p.Location + new Size( p.Width / 2, p.Height / 2 ) );
            bool login = false;
            // OnDoubleClick is protected, so reflection raises DoubleClick on that control as the
            // mouse would.
            Oberflaeche.Meldungen( () => typeof( Control ).GetMethod( "OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( c, new object[] { EventArgs.Empty } ), dialog: f => {
                if( f is frmLogin ) {
                    login = true;
                    Hauptfenster.Finde<Control>( f, "txtBenutzer" ).Text = benutzer;
                    Hauptfenster.Finde<Control>( f, "txtPasswort" ).Text = passwort;
                    Oberflaeche.Klicken( f, "btnAnmelden" );
                }
            } );
            // Fails if no login dialog opened.
            Assert.True( login );
        }

        /// <summary>
        /// Startet einen Lauf des Datenbank-Workers wie timerDB; die Knöpfe sind gesperrt, bis er
        /// fertig ist.
        /// </summary>
        private static void DatenbankLauf( Form uebersicht ) {
            Control knopf = Hauptfenster.Finde<Control>( uebersicht, "btnReconnect" );
            // Calls the private timer handler with a null sender, as a tick would.
            uebersicht.GetType().GetMethod( "timerDB_Tick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( uebersicht, new object[] { null, EventArgs.Empty } );
            // A disabled button right after the call shows that the run has started in the
            // background.
            Assert.False( knopf.Enabled );
            // The button is enabled again at the end of the run; up to 60 s are allowed.
            Oberflaeche.Warten( () => knopf.Enabled, 60000 );
        }

        private static DataTable Abfrage( String sql ) {
            // Each query opens a new DBConnect.
            return new DBConnect().getDatatable( sql );
        }

        [Fact]
        public void ZweiterStartNimmtDieGespeicherteSchnittstelleOhneZuFragen() {
            List<String> m;
            // Skips the transfer run in the first session.
            Program.bFirstLoad = false;
            // The first session is closed at once; it only has to store the port and points.
            using( Hauptfenster.Anmelden( geraet, out m ) ) { }
            // The data location is read now and set again before the second start, so both
            // sessions use the same database.
            String daten = Environment.GetEnvironmentVariable( "VARECOPLUS_DATA" );
            // After the first login, Settings holds the port and the point list "1,2,3,4".
            Assert.Equal( geraet.Port, Abfrage( "SELECT OptionValue FROM Settings WHERE OptionName = 'PortName'" ).Rows[0][0] );
            Assert.Equal( "1,2,3,4", Abfrage( "SELECT OptionValue FROM Settings WHERE OptionName = 'DispenserPoints'" ).Rows[0][0] );

            NeuerProzess();
            Program.bFirstLoad = false;
            Environment.SetEnvironmentVariable( "VARECOPLUS_DATA", daten );
            // Second start with the port as argument, as a new process would get it.
            using( ST_VarecoPro hf = Program.createHauptfenster( new[] { geraet.Port } ) ) {
                hf.Show();
                bool gefragt = false;
                // The counting dialog must not appear; if it did, gefragt would become true and 4
                // would be answered.
                Assert.Empty( Anmelden( hf.MdiChildren.Single(), "service", "1234", f => { gefragt = true; Anzahl( f, "4" ); } ) );
                Assert.False( gefragt );
                Assert.IsType<MainForm>( hf.MdiChildren.Single() );
                // Points are grouped by device ID from the stored settings.
                Assert.Equal( new[] { 1, 2 }, Program.hComPorts["000101"] );
                Assert.Equal( new[] { 3, 4 }, Program.hComPorts["000102"] );
                // Die Protokollversion wird am ersten gespeicherten Zapfpunkt ermittelt.
                Assert.Equal( Program.MaxVersionID, Program.VersionID );
            }
        }

        [Fact]
        public void FalscheAnmeldungenMeldenIhrenGrundUndDieDritteBeendet() {
            using( ST_VarecoPro hf = Hauptfenster.Erstellen( geraet.Port ) ) {
                hf.Show();
                Form seite = hf.MdiChildren.Single();
                bool beendet = false;
                // Message prefix followed by the device's own error text.
                String fehler = Program.Sprache.getText( "btnAnmelden_Click.Msg_03.Text", "Anmeldung" ) + "\r\nDevice Error: ";
                // Unknown user and wrong password each give their own device text; 4 is answered
                // if the count is asked.
                Assert.Contains( fehler + "Denied, unknown user.", Anmelden( seite, "niemand", "admin", f => Anzahl( f, "4" ) ) );
                Assert.Contains( fehler + "Denied, wrong password.", Anmelden( seite, "admin", "falsch", f => Anzahl( f, "4" ) ) );
                // After two failures the login page is still open and no points are known.
                Assert.Same( seite, hf.MdiChildren.Single() );
                Assert.Empty( Program.hComPorts );

                // Application.Exit fragt zuerst jedes Fenster; das Hauptfenster lehnt hier ab.
                hf.FormClosing += ( s, e ) => {
                    beendet |= e.CloseReason == CloseReason.ApplicationExitCall;
                    e.Cancel = true;
                };
                // Third failure in a row.
                Anmelden( seite, "admin", "falsch", f => Anzahl( f, "4" ) );
                Assert.True( beendet );
            }
        }

        [Fact]
        public void AnmeldungOhneAntwortMeldetDenFehler() {
            // The link name includes the process ID, so parallel runs use different paths.
            String tty = Path.Combine( Path.GetTempPath(), "ttyVARECOSTUMM" + Process.GetCurrentProcess().Id );
            // socat creates two linked pseudo terminals, and nothing answers on the other end.
            using( Process socat = Process.Start( "socat", "pty,raw,echo=0,link=" + tty + "0 pty,raw,echo=0,link=" + tty + "1" ) ) {
                try {
                    // Waits up to 5 s for socat to create the link.
                    Oberflaeche.Warten( () => File.Exists( tty + "0" ), 5000 );
                    using( ST_VarecoPro hf = Hauptfenster.Erstellen( tty + "0" ) ) {
                        hf.Show();
                        List<String> texte = Anmelden( hf.MdiChildren.Single(), "admin", "admin", f => Anzahl( f, "1" ) );
                        // A login without an answer reports "No serial port found." and stays on
                        // the login page.
                        Assert.Contains( Program.Sprache.getText( "btnAnmelden_Click.Msg_03.Text", "Anmeldung" ) + "\r\nDevice Error: No serial port found.", texte );
                        Assert.IsType<Anmeldung>( hf.MdiChildren.Single() );
                    }
                }
                finally {
                    // Also runs after a failed assertion, ending socat and removing both links.
                    socat.Kill();
                    File.Delete( tty + "0" );
                    File.Delete( tty + "1" );
                }
            }
        }

        [Fact]
        public void UebersichtZeigtDieZapfpunkteInDerFarbeIhresZustandsUndOeffnetPerDoppelklickDasGeraet() {
            List<String> m;
            Program.bFirstLoad = false;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form uebersicht = hf.MdiChildren.Single();
                // "Zapfpunkte aktualisieren" baut die Kästen neu: je Gerät ein Hintergrund, seine
                // Zapfpunkte davor (kleinerer Index in Controls).
                Oberflaeche.Klicken( uebersicht, "btnAcualizeDispensers" );
                foreach( String geraetID in Program.hComPorts.Keys ) {
                    // Exactly one background box per device, named with its ID at the end.
                    Control hintergrund = uebersicht.Controls.Cast<Control>().Single( c => c.Name.StartsWith( "txtDispenser_" ) && c.Name.EndsWith( "_" + geraetID ) );
                    foreach( int punkt in Program.hComPorts[geraetID] ) {
                        // In WinForms a lower Controls index lies further in front, so each point
                        // box must precede its device's background.
                        Assert.True( uebersicht.Controls.GetChildIndex( Hauptfenster.Finde<Control>( uebersicht, "txtDispenserPoint_" + punkt ) ) < uebersicht.Controls.GetChildIndex( hintergrund ) );
                    }
                }
                // Two devices, two backgrounds.
                Assert.Equal( 2, uebersicht.Controls.Cast<Control>().Count( c => c.Name.StartsWith( "txtDispenser_" ) ) );
                TextBox[] punkte = Enumerable.Range( 1, 4 ).Select( i => Hauptfenster.Finde<TextBox>( uebersicht, "txtDispenserPoint_" + i ) ).ToArray();

                // Eine abgebrochene Anmeldung lässt die Übersicht stehen, und der Timer färbt weiter.
                Doppelklicken( uebersicht, "txtDispenserPoint_3", "admin", "falsch" );
                Assert.Same( uebersicht, hf.MdiChildren.Single() );
                // Waits up to 30 s until no box is gray any more.
                Oberflaeche.Warten( () => punkte.All( p => p.BackColor != Color.Gray ), 30000 );
                Color gruen = Color.FromArgb( 192, 255, 192 );
                // Expected per point, as listed for the devices: 1 and 2 light green, 3 yellow
                // (lock running), 4 red (lock expired).
                Assert.Equal( new[] { gruen, gruen, Color.Yellow, Color.Red }.Select( c => c.ToArgb() ), punkte.Select( p => p.BackColor.ToArgb() ) );
                // Point 4's text contains the error count label followed by 10.
                Assert.Contains( Program.Sprache.getText( "MainForm.ErrorCount", "MainForm" ) + "10", punkte[3].Text );

                // A correct login opens the device page for point 3, which must read device
                // 000102.
                Doppelklicken( uebersicht, "txtDispenserPoint_3", "admin", "admin" );
                Form seite = hf.MdiChildren.Single();
                Assert.IsType<frmG_Info>( seite );
                Oberflaeche.Warten( () => Hauptfenster.Finde<Control>( seite, "lblGeraeteID" ).Text == "000102", 30000 );
            }
        }

        [Fact]
        public void NeuVerbindenLoeschtDieGespeicherteSchnittstelleUndKehrtZurAnmeldungZurueck() {
            List<String> m;
            Program.bFirstLoad = false;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form uebersicht = hf.MdiChildren.Single();
                // Yes confirms the reconnect question, and a login dialog, if shown, gets
                // admin/admin.
                Oberflaeche.Meldungen( () => Oberflaeche.Klicken( uebersicht, "btnReconnect" ), DialogResult.Yes, f => {
                    if( f is frmLogin ) {
                        Hauptfenster.Finde<Control>( f, "txtBenutzer" ).Text = "admin";
                        Hauptfenster.Finde<Control>( f, "txtPasswort" ).Text = "admin";
                        Oberflaeche.Klicken( f, "btnAnmelden" );
                    }
                } );
                // The login page is open again.
                Assert.IsType<Anmeldung>( hf.MdiChildren.Single() );
                // The stored port is now empty.
                Assert.Equal( "", Abfrage( "SELECT OptionValue FROM Settings WHERE OptionName = 'PortName'" ).Rows[0][0] );

                // Die geschlossene Übersicht fragt die Zapfpunkte nicht weiter ab.
                String log = Path.Combine( Program.logPath, "VarecoPlus.log" );
                // The Warten condition only turns true after 5 s; the 10 s timeout leaves room.
                DateTime ende = DateTime.Now.AddSeconds( 5 );
                Oberflaeche.Warten( () => DateTime.Now > ende, 10000 );
                // No GetErrorStates line may appear in the log; a missing log file counts as
                // empty.
                Assert.DoesNotContain( File.Exists( log ) ? File.ReadAllLines( log ) : new String[0], z => z.Contains( "GetErrorStates" ) );
            }
        }

        [Fact]
        public void TankungenWerdenEinmalInDieDatenbankUebernommen() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form uebersicht = hf.MdiChildren.Single();
                // bFirstLoad turning false marks the end of the first-load transfer; up to 60 s
                // are allowed.
                Oberflaeche.Warten( () => !Program.bFirstLoad, 60000 );
                // Rows become "serial/point/number" and are sorted, so the table's row order does
                // not matter.
                Func<String[]> tankungen = () => Abfrage( "SELECT Serialnr, ZsNummer, RefuelNbr FROM Tankungen" ).Rows.Cast<DataRow>()
                    .Select( r => r[0] + "/" + r[1] + "/" + r[2] ).OrderBy( s => s ).ToArray();
                // Ten refuelings: three for point 1, two for point 2, three for point 3 and two
                // for point 4.
                Assert.Equal( new[] { "000101/1/1041", "000101/1/1042", "000101/1/1043", "000101/2/2210", "000101/2/2211",
                    "000102/3/310", "000102/3/311", "000102/3/312", "000102/4/88", "000102/4/89" }, tankungen() );

                // Der nächste Lauf (timerDB) findet nur schon gespeicherte Tankungen.
                DatenbankLauf( uebersicht );
                // Still ten, so the second run added no duplicate.
                Assert.Equal( 10, tankungen().Length );
            }
        }

        [Fact]
        public void EineTankungDieNichtGespeichertWerdenKonnteKommtBeimNaechstenLaufNach() {
            List<String> m;
            // Skips the first-load transfer, so only the runs started here write refuelings.
            Program.bFirstLoad = false;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                // The overview's timer1 is stopped next, so it does not fire during the checks.
                Form uebersicht = hf.MdiChildren.Single();
                ( (Timer)uebersicht.GetType().GetField( "timer1", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( uebersicht ) ).Stop();
                // True when exactly one row with that number exists for device 000101.
                Func<String, bool> gespeichert = nummer => Abfrage( "SELECT ID FROM Tankungen WHERE Serialnr = '000101' AND RefuelNbr = '" + nummer + "'" ).Rows.Count == 1;
                // Die mittlere Tankung von Zapfpunkt 1 lässt sich beim ersten Lauf nicht speichern.
                new DBConnect().DirectDataManipulation( "CREATE TRIGGER sperre BEFORE INSERT ON Tankungen WHEN NEW.RefuelNbr = '1042' BEGIN SELECT RAISE(ABORT, 'gesperrt'); END", false );
                DatenbankLauf( uebersicht );
                // The neighbouring numbers are saved, so the failed insert did not stop the rest
                // of the run.
                Assert.True( gespeichert( "1043" ) && gespeichert( "1041" ) );
                Assert.False( gespeichert( "1042" ) );
                // Dropping the trigger lets the next run insert 1042.
                new DBConnect().DirectDataManipulation( "DROP TRIGGER sperre", false );
                DatenbankLauf( uebersicht );
                // The second run stores the refueling that was missing.
                Assert.True( gespeichert( "1042" ) );
            }
        }
    }
}
