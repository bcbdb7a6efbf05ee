/*
 * Drives the device page of the main window through its controls and checks what it reads from and
 * writes to the device behind the Geraet fixture. Each test logs in with Hauptfenster.Anmelden and
 * opens the page with Oeffnen, which blocks until the page shows device 000101 with Save disabled.
 * The test then edits fields, saves, and reopens the page to see what the device kept. Dialogs
 * opened by buttons are handled in callbacks passed to Oberflaeche.Meldungen, and protected Leave
 * and KeyDown handlers are fired by reflection. Tests that change device settings write the
 * original values back before the window is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVOVIK.TALNEDOR.VarecoPlus;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Geräteseite (frmG_Info) mit ihren Dialogen frmDatumEingabe und Admin gegen den Stand-in,
    /// Zapfpunkt 1 (000101). Was ein Test am Gerät ändert, stellt er am Ende zurück.
    /// </summary>
    [Collection( "Geraet" )]
    public class GInfoTests
    {
        /// <summary>
        /// Fixture passed in by xUnit through the constructor; every test hands it to
        /// Hauptfenster.Anmelden to get a logged-in main window.
        /// </summary>
        private readonly Geraet geraet;

        public GInfoTests( Geraet g ) {
            geraet = g;
        }

        /// <summary>
        /// Öffnet die Seite wie panNavi und wartet, bis sie das Gerät gelesen hat.
        /// </summary>
        private static Form Oeffnen( ST_VarecoPro hf ) {
            // The page is opened for receiver "1"; the wait below expects that receiver to report
            // device ID 000101.
            Program.sReceiver = "1";
            hf.showSeite( Seiten.GInfo );
            // Single throws unless showSeite left exactly one MDI child, so a page that did not
            // replace the previous one fails here.
            Form seite = hf.MdiChildren.Single();
            // Waits with the default timeout of Oberflaeche.Warten. The ID label alone would let
            // the caller start editing as soon as that label is set; also requiring a disabled
            // Save means the caller's later edits are the ones that enable it, as the save tests
            // expect.
            Oberflaeche.Warten( () => Text( seite, "lblGeraeteID" ) == "000101" && !Finde( seite, "btnSave" ).Enabled );
            return seite;
        }

        /// <summary>
        /// Looks a control up by its Name below c; every helper here finds controls this way.
        /// </summary>
        private static Control Finde( Control c, String name ) {
            return Hauptfenster.Finde<Control>( c, name );
        }

        private static String Text( Control c, String name ) {
            return Finde( c, name ).Text;
        }

        /// <summary>
        /// OnLeave is protected on Control, so it is called by reflection. It raises the Leave
        /// event as a focus change would, without the form needing focus. The LS-variable tests use
        /// it so the Admin dialog handles a typed value before Save is clicked.
        /// </summary>
        private static void Verlassen( Control c, String name ) {
            typeof( Control ).GetMethod( "OnLeave", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( Finde( c, name ), new object[] { EventArgs.Empty } );
        }

        /// <summary>Öffnet mit "LS-Variablen" den Dialog Admin, gibt ihn an bearbeiten, schließt ihn und liefert die Meldungen.</summary>
        private static List<String> LSVariablen( Form seite, Action<Form> bearbeiten ) {
            // Messages from the outer button click and from the dialog's own Meldungen both go
            // into this one list.
            List<String> texte = new List<String>();
            texte.AddRange( Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnLSVariablen" ), dialog: f => {
                // Meldungen, die sich im Dialog öffnen, fängt ein eigenes Meldungen dort.
                texte.AddRange( Oberflaeche.Meldungen( () => bearbeiten( f ) ) );
                // Closing from inside the callback ends the dialog while the outer Meldungen is
                // still running, so messages raised by closing are collected too.
                Oberflaeche.Klicken( f, "btnClose" );
            } ) );
            // Distinct collapses a text recorded more than once, so a single warning shows up as
            // one entry; the range test compares against a one-element array.
            return texte.Distinct().ToList();
        }

        /// <summary>
        /// Sets both pickers of the date dialog to the same full DateTime, so whatever part each
        /// picker shows is taken from zeit. It confirms with btnBenzinGeber_A, and the dialog's
        /// messages are discarded.
        /// </summary>
        private static void UhrStellen( Form seite, DateTime zeit ) {
            Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnZeitaendern" ), dialog: f => {
                Hauptfenster.Finde<DateTimePicker>( f, "dateTimePicker1" ).Value = zeit;
                Hauptfenster.Finde<DateTimePicker>( f, "dateTimePicker2" ).Value = zeit;
                Oberflaeche.Klicken( f, "btnBenzinGeber_A" );
            } );
        }

        /// <summary>Wartet, bis die Seite den Zustand neu abgefragt hat.</summary>
        private static void NaechsteAbfrage() {
            // With a fresh empty table, Count > 0 only becomes true once the next query writes a
            // state entry again; the wait fails after 5000 ms if querying has stopped.
            Program.hState = new Hashtable();
            Oberflaeche.Warten( () => Program.hState.Count > 0, 5000 );
        }

        [Fact]
        public void SeiteZeigtDieDatenDesGeraetsUndErmitteltDieProtokollversion() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                // Starting from 1 means the 12 checked below can only have been set while the page
                // opened.
                Program.VersionID = 1;
                Form seite = Oeffnen( hf );
                Assert.Equal( 12, Program.VersionID );
                // Expected texts pair up by position with the control names on the next line, e.g.
                // "Station Nord" with txtBezeichnung and "000101" with txtSerialNo.
                Assert.Equal( new[] { "1.12", "2.0", "1", "2", "Station Nord", "VP2", "2019", "000101", "10", "0", "3" },
                    new[] { "lblSW", "lblHW", "txtSeiteA", "txtSeiteB", "txtBezeichnung", "txtTyp", "txtBAujahr", "txtSerialNo", "aCoMTextImpulsWertigkeit", "aCoMTextKFaktor", "txtNachlaufGaspumpe" }.Select( n => Text( seite, n ) ) );
                // Frequency mode, valve type index 1 and unchecked thermal monitoring are the
                // device's settings as read.
                Assert.True( Hauptfenster.Finde<RadioButton>( seite, "rbFrequenz" ).Checked );
                Assert.Equal( 1, Hauptfenster.Finde<ComboBox>( seite, "cbVentilType" ).SelectedIndex );
                Assert.False( ( (CheckBox)Finde( seite, "chkThermalMonitoring" ) ).Checked );
                // Polling must still be running after all the checks.
                NaechsteAbfrage();
            }
        }

        [Fact]
        public void GespeicherteEinstellungenStehenNachDerRueckkehrAufDerSeite() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf );
                // Three kinds of change go into one Save: two text fields and the radio choice.
                Finde( seite, "txtTyp" ).Text = "VP3";
                Finde( seite, "aCoMTextImpulsWertigkeit" ).Text = "25";
                Oberflaeche.Klicken( seite, "rbProportional" );
                Oberflaeche.Klicken( seite, "btnSave" );

                // Reopening replaces the page and waits for a new read, so the assertions see what
                // the device returned, not the edited controls.
                seite = Oeffnen( hf );
                Assert.Equal( "VP3", Text( seite, "txtTyp" ) );
                Assert.Equal( "25", Text( seite, "aCoMTextImpulsWertigkeit" ) );
                Assert.True( Hauptfenster.Finde<RadioButton>( seite, "rbProportional" ).Checked );

                // Zurück auf die Werte des Stand-ins.
                Finde( seite, "txtTyp" ).Text = "VP2";
                Finde( seite, "aCoMTextImpulsWertigkeit" ).Text = "10";
                Oberflaeche.Klicken( seite, "rbFrequenz" );
                // Saving the original values and reopening confirms the device is back in the
                // state the other tests expect.
                Oberflaeche.Klicken( seite, "btnSave" );
                seite = Oeffnen( hf );
                Assert.Equal( "VP2", Text( seite, "txtTyp" ) );
                Assert.True( Hauptfenster.Finde<RadioButton>( seite, "rbFrequenz" ).Checked );
            }
        }

        /// <summary>
        /// Öffnet einen Zapfpunkt wie der Benutzer: zur Übersicht, Doppelklick auf seinen Kasten,
        /// Anmeldung; wartet, bis die Seite das Gerät geraeteID gelesen hat. Gibt Geräte-ID,
        /// Säulennummern A/B, Station und Typ zurück.
        /// </summary>
        private static String[] Zapfpunkt( ST_VarecoPro hf, int punkt, String geraeteID, Action<Form> bearbeiten = null ) {
            // Double-clicking needs the overview; if another page is open, the navigation button
            // switches to it first.
            if( !( hf.MdiChildren.Single() is MainForm ) ) {
                Oberflaeche.Klicken( hf.panVarecoProNavi, "btnDispensers" );
            }
            // Logs in as admin in the frmLogin dialog that the double-click opens.
            UebersichtTests.Doppelklicken( hf.MdiChildren.Single(), "txtDispenserPoint_" + punkt, "admin", "admin" );
            Form seite = hf.MdiChildren.Single();
            // Allows 30 s, longer than Oeffnen's default wait, for the page opened through the
            // overview to read the device.
            Oberflaeche.Warten( () => Text( seite, "lblGeraeteID" ) == geraeteID && !Finde( seite, "btnSave" ).Enabled, 30000 );
            // Values are read before bearbeiten runs, so the array shows the state loaded from the
            // device, not the edits.
            String[] werte = new[] { "lblGeraeteID", "txtSeiteA", "txtSeiteB", "txtBezeichnung", "txtTyp" }.Select( n => Text( seite, n ) ).ToArray();
            if( bearbeiten != null ) {
                bearbeiten( seite );
                // Save follows only an edit; without bearbeiten the point is just viewed.
                Oberflaeche.Klicken( seite, "btnSave" );
            }
            return werte;
        }

        [Fact]
        public void JederZapfpunktZeigtUndSpeichertDieEinstellungenSeinesGeraets() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                // Point 1 reads VP2 and saves VP3. Point 3 on device 000102 still shows VP2. Back
                // on point 1, the loaded VP3 proves the save, and VP2 is saved again to restore
                // it.
                Assert.Equal( new[] { "000101", "1", "2", "Station Nord", "VP2" }, Zapfpunkt( hf, 1, "000101", s => Finde( s, "txtTyp" ).Text = "VP3" ) );
                Assert.Equal( new[] { "000102", "3", "4", "Station Sued", "VP2" }, Zapfpunkt( hf, 3, "000102" ) );
                Assert.Equal( new[] { "000101", "1", "2", "Station Nord", "VP3" }, Zapfpunkt( hf, 1, "000101", s => Finde( s, "txtTyp" ).Text = "VP2" ) );
            }
        }

        [Fact]
        public void VerlassenMitAenderungFragtSpeichertBeiJaUndOeffnetDieNaechsteSeite() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf );
                Finde( seite, "txtTyp" ).Text = "VP3";
                // Navigating away with an unsaved edit; Meldungen answers the save question with
                // Yes.
                List<String> fragen = Oberflaeche.Meldungen( () => Oberflaeche.Klicken( hf.panVarecoProNavi, "btnAktuell" ), DialogResult.Yes );
                // Exactly one message is expected, and it is the save question.
                Assert.Equal( new[] { Program.Sprache.getText( "General.SaveQuestion", "General" ) }, fragen );
                // The target page now stands in place of the device page.
                Assert.IsType<frmAktuell>( hf.MdiChildren.Single() );

                // Reopening shows VP3, so Yes saved before leaving; VP2 is then saved back.
                seite = Oeffnen( hf );
                Assert.Equal( "VP3", Text( seite, "txtTyp" ) );
                Finde( seite, "txtTyp" ).Text = "VP2";
                Oberflaeche.Klicken( seite, "btnSave" );
            }
        }

        [Fact]
        public void EingefuegterTextImKFaktorBehaeltDenLetztenWert() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf );
                Control kFaktor = Finde( seite, "aCoMTextKFaktor" );
                // Typing a number updates the K-factor reference in hSettings1 immediately; the
                // value "1120" is checked as it stands.
                kFaktor.Text = "12";
                Assert.Equal( "1120", Program.hSettings1["k_factor_ref"] );
                // Einfügen mit Strg+V: die Taste merkt sich den Text davor.
                typeof( Control ).GetMethod( "OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( kFaktor, new object[] { new KeyEventArgs( Keys.Control | Keys.V ) } );
                // After the Ctrl+V key press, a non-numeric text is replaced by the text
                // remembered at that press, "12", and the stored reference does not change.
                kFaktor.Text = "zwölf";
                Assert.Equal( "12", kFaktor.Text );
                Assert.Equal( "1120", Program.hSettings1["k_factor_ref"] );
            }
        }

        [Fact]
        public void UhrStellenSetztDieUhrDesGeraets() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf );
                DateTimePicker anzeige = Hauptfenster.Finde<DateTimePicker>( seite, "dateTimePicker1" );
                // A fixed date far from the current time, so the display cannot match it by
                // chance.
                DateTime ziel = new DateTime( 2031, 7, 22, 15, 45, 0 );
                try {
                    UhrStellen( seite, ziel );
                    // Accepts any value within the minute starting at ziel, because the device
                    // clock advances between setting and reading.
                    Oberflaeche.Warten( () => anzeige.Value >= ziel && anzeige.Value < ziel.AddMinutes( 1 ), 5000 );
                }
                finally {
                    // Runs even when the wait fails, so the device clock does not stay in the
                    // future for later tests.
                    UhrStellen( seite, DateTime.Now );
                }
            }
        }

        [Fact]
        public void LSVariablenSchreibtEinstellungen1UndDieSeiteFragtDanachWeiterAb() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf );
                String[] gelesen = null;
                LSVariablen( seite, f => {
                    // Both fields get non-default values; the second dialog reads them back as "7"
                    // and "110".
                    Finde( f, "txt_max_err_count" ).Text = "7";
                    Finde( f, "txt_over_corr_fac" ).Text = "110";
                    // Leave is fired on the factor field before Save; the range test shows that
                    // this is where the dialog checks that field.
                    Verlassen( f, "txt_over_corr_fac" );
                    Oberflaeche.Klicken( f, "btnSave" );
                } );
                // Admin hat beim Schließen die geliehene Verbindung der Seite geschlossen, und
                // das Hauptfenster ist wieder bedienbar.
                NaechsteAbfrage();
                // Both the main window and the page must be usable again once the dialog has
                // closed.
                Assert.True( hf.Enabled && seite.Enabled );
                LSVariablen( seite, f => {
                    // Captured before the restore below, so it holds what the first dialog saved.
                    gelesen = new[] { Text( f, "txt_max_err_count" ), Text( f, "txt_over_corr_fac" ) };
                    // Writes the values 10 and 100 back.
                    Finde( f, "txt_max_err_count" ).Text = "10";
                    Finde( f, "txt_over_corr_fac" ).Text = "100";
                    Verlassen( f, "txt_over_corr_fac" );
                    Oberflaeche.Klicken( f, "btnSave" );
                } );
                Assert.Equal( new[] { "7", "110" }, gelesen );
            }
        }

        [Fact]
        public void LSVariablenWeistEinenUeberkorrekturFaktorAusserhalb80Bis120Ab() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf );
                // Starts as true, so the assertion can only pass if the dialog actually disabled
                // Save.
                bool speichernFrei = true;
                String gelesen = null;
                List<String> meldungen = LSVariablen( seite, f => {
                    Finde( f, "txt_over_corr_fac" ).Text = "130";
                    Verlassen( f, "txt_over_corr_fac" );
                    // Read right after Leave, while 130 is still in the field.
                    speichernFrei = Finde( f, "btnSave" ).Enabled;
                    // Ein anderer Wert wird gespeichert; der abgewiesene darf nicht mitgehen.
                    Finde( f, "txt_err_up_limit" ).Text = "116";
                    Oberflaeche.Klicken( f, "btnSave" );
                } );
                LSVariablen( seite, f => {
                    // A new dialog shows whether 130 reached the device; the expected value is the
                    // unchanged 100.
                    gelesen = Text( f, "txt_over_corr_fac" );
                    // Restores the limit field to 115 after the 116 saved above.
                    Finde( f, "txt_err_up_limit" ).Text = "115";
                    Oberflaeche.Klicken( f, "btnSave" );
                } );
                // The out-of-range warning is the only message from the first dialog.
                Assert.Equal( new[] { Program.Sprache.getText( "Errors.WrongOverCorFac", "Errors" ) }, meldungen );
                Assert.False( speichernFrei );
                Assert.Equal( "100", gelesen );
            }
        }
    }
}
