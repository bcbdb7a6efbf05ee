/*
 * xUnit tests in the "Geraet" collection that drive the dry-measurement page for side a through
 * its controls and check both what the page shows and what the device reports afterwards. Each
 * test logs in with Hauptfenster.Anmelden and opens the page with Oeffnen, which first loads
 * version, state, settings 1 and the open-loop correction factors into Program's static fields, as
 * the page expects. Controls are found by name, and clicks and field exits run inside
 * Oberflaeche.Meldungen so that any messages shown meanwhile are returned. Device state is read
 * back through Lesen on a separate CommunicationManager, and Dispose resets the static Program
 * flags that Oeffnen set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DRAVOVIK.TALNEDOR.VarecoPlus;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Seite Trockenmessung gegen den Stand-in, Zapfpunkt 3 (000102, Seite a): Trockenmessung,
    /// Einmessen, Korrektur- und Regelkurvenfaktoren.
    /// </summary>
    [Collection( "Geraet" )]
    public class TrockenMessungTests : IDisposable
    {
        /// <summary>
        /// Collection fixture shared by all tests in "Geraet"; it is only passed on to
        /// Hauptfenster.Anmelden.
        /// </summary>
        private readonly Geraet geraet;

        public TrockenMessungTests( Geraet g ) {
            geraet = g;
        }

        public void Dispose() {
            // The flags are static and would carry over into the next test, so they are cleared
            // here; xUnit calls Dispose after each test, since each test runs on its own instance.
            Program.bWithoutVRMonitoring = Program.bFrequency = Program.bProportional = false;
        }

        /// <summary>
        /// Eine frische Anfrage über eine eigene Verbindung, wie eine zweite Seite sie hätte.
        /// </summary>
        private static T Lesen<T>( Func<CommunicationManager, T> anfrage ) {
            // A manager of its own, so the query does not go through the page's manager.
            CommunicationManager cm = new CommunicationManager();
            try {
                // The result is returned first; the finally block then disposes the private
                // serialConnector field, found by reflection, so the connection is released even
                // when anfrage throws.
                return anfrage( cm );
            }
            finally {
                ( (IDisposable)typeof( CommunicationManager ).GetField( "serialConnector", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( cm ) ).Dispose();
            }
        }

        /// <summary>
        /// Lädt, was die Geräteseite vor dieser Seite lädt (Protokollversion, Einstellungen 1,
        /// Korrekturfaktoren; Regelung nach Frequenz wie cont_typ 2 des Stand-ins, ohneRegelung
        /// wie gas_drv_typ 1), und öffnet die Seite über showSeite.
        /// </summary>
        private static Form Oeffnen( ST_VarecoPro hf, bool ohneRegelung ) {
            // Set before the loads below, which fill the static Program fields the page reads when
            // it opens.
            Program.sReceiver = "3";
            Lesen( cm => Program.setVersion( cm ) );
            Program.hState = Lesen( cm => cm.sendStateRequest() );
            Program.hSettings1 = Lesen( cm => cm.sendGetSettings1Request() );
            Program.hCorrFactorsA = Lesen( cm => cm.sendGetCorrOpenLoopRequest( "a" ) );
            // With ohneRegelung true, VR monitoring is off and regulation is proportional; with
            // false, regulation is by frequency. The two modes are set so they never both hold.
            Program.bWithoutVRMonitoring = ohneRegelung;
            Program.bFrequency = !ohneRegelung;
            Program.bProportional = ohneRegelung;
            hf.showSeite( Seiten.TrockenMessung );
            // Takes the first MDI child, which assumes showSeite has opened exactly this one page.
            return hf.MdiChildren[0];
        }

        private static double Mf() {
            // mf_a_k_dry is a percentage, so 80 gives 0.8, and a 28.5 l/min petrol flow then
            // expects 22.80 for gas.
            return Double.Parse( Program.hSettings1["mf_a_k_dry"].ToString() ) / 100;
        }

        private static String Text( Form seite, String name ) {
            return Hauptfenster.Finde<Control>( seite, name ).Text;
        }

        /// <summary>
        /// Gibt text ein und verlässt das Feld (Leave); gibt die Meldungen zurück.
        /// </summary>
        private static List<String> Eingeben( Form seite, String name, String text ) {
            Control c = Hauptfenster.Finde<Control>( seite, name );
            c.Text = text;
            // OnLeave is protected, so it is invoked by reflection; this fires the field's Leave
            // handlers, which validate the text.
            return Oberflaeche.Meldungen( () => typeof( Control ).GetMethod( "OnLeave", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( c, new object[] { EventArgs.Empty } ) );
        }

        [Fact]
        public void TrockenmessungZeigtDieMesswerteBisDerReglerSieBeendet() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf, false );
                Assert.Equal( "40", Text( seite, "cbFlowRate_A" ) );
                // Die Liste schreibt 28,5 mit Dezimalkomma; es geht als 2850 (1/100 l/min) ans Gerät.
                Hauptfenster.Finde<ComboBox>( seite, "cbFlowRate_A" ).SelectedItem = "28,5";
                Hauptfenster.Finde<ComboBox>( seite, "cbMeasureTime_A" ).SelectedIndex = 5; // 300 s, beim Stand-in 15 s
                // Während die Seite abfragt: sobald die Durchflüsse angezeigt sind, wird die Messung
                // am Regler gestoppt; die Seite fragt weiter, bis der Zustand nicht mehr
                // "refueling active" ist.
                String[] waehrend = null;
                // Set inside the tick handler, then checked once the click returns.
                bool gestoppt = false;
                // A Windows Forms timer ticks on the UI thread, so the handler can read the page's
                // labels while the click handler is still polling.
                Timer t = new Timer { Interval = 100 };
                t.Tick += delegate {
                    // Compared against 0.0 formatted the same way, so the decimal separator of the
                    // current culture matches. The null check makes sure the values are captured
                    // and the stop is sent only once.
                    if( waehrend == null && Text( seite, "lblBenzinImpule_A" ) != String.Format( "{0:0.00}", 0.0 ) ) {
                        waehrend = new[] { Text( seite, "lblBenzinImpule_A" ), Text( seite, "lblGasImpule_A" ) };
                        gestoppt = Lesen( cm => cm.sendStopDryMeasureRequest( "a" ) );
                    }
                };
                t.Start();
                Stopwatch uhr = Stopwatch.StartNew();
                // Klicken returns only when the page stops polling, which happens after the state
                // leaves "refueling active".
                List<String> meldungen = Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnStartA" ) );
                t.Dispose();
                Assert.Empty( meldungen );
                Assert.True( gestoppt );
                // Far below the 300 s selected, which shows that the stop, not the measurement
                // time, ended it.
                Assert.True( uhr.ElapsedMilliseconds < 10000, uhr.ElapsedMilliseconds + " ms" );
                // 28,5 l/min gesendet; das Gas folgt beim Stand-in mit mf_a_k_dry (%).
                Assert.Equal( new[] { String.Format( "{0:0.00}", 28.5 ), String.Format( "{0:0.00}", 28.5 * Mf() ) }, waehrend );
                // The start button is enabled again once the measurement is over.
                Assert.True( Hauptfenster.Finde<Control>( seite, "btnStartA" ).Enabled );
                Assert.Equal( "idle", Lesen( cm => cm.sendStateRequest() )["side_a_state"] );
            }
        }

        [Fact]
        public void EinmessenZeigtZustandUndDurchfluesseUndStopBeendetEs() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf, true );
                ComboBox von = Hauptfenster.Finde<ComboBox>( seite, "cbFlowrateStart_A" ), bis = Hauptfenster.Finde<ComboBox>( seite, "cbFlowrateEnd_A" );
                // Der Anfang bleibt nicht über dem Ende.
                bis.SelectedIndex = 1;
                // Lowering the end to index 1 pulled the start down to 1 with it.
                Assert.Equal( 1, von.SelectedIndex );
                // The end is raised before the start is lowered, so the start is never above the
                // end while they change.
                bis.SelectedIndex = 8;
                von.SelectedIndex = 0;
                Assert.Empty( Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnStartEinmessen_A" ) ) );
                Assert.Equal( "Stop", Text( seite, "btnStartEinmessen_A" ) );
                // Der Hintergrund-Worker fragt den Zustand ab; Soll- und Istwert in l/min.
                Oberflaeche.Warten( () => Text( seite, "lblStatusEinmessen_Value_A" ) == "running" && Text( seite, "lblStatusEinmessenIstwert_Value_A" ) != "", 5000 );
                double soll = Double.Parse( Text( seite, "lblStatusEinmessenSollwert_Value_A" ) );
                Assert.Contains( soll, new[] { 15.0, 19.0, 22.0 } );
                // The actual value is the setpoint times Mf, e.g. 19 at 0.8 shows 15.20.
                Assert.Equal( String.Format( "{0:0.00}", soll * Mf() ), Text( seite, "lblStatusEinmessenIstwert_Value_A" ) );

                // The same button, now labelled "Stop", ends the calibration.
                Assert.Empty( Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnStartEinmessen_A" ) ) );
                Oberflaeche.Warten( () => Text( seite, "btnStartEinmessen_A" ) != "Stop", 5000 );
                Assert.Equal( "Stopped", Text( seite, "lblStatusEinmessen_Value_A" ) );
                Assert.Equal( "stopped", Lesen( cm => cm.sendStateAutoCaliRequest() )["state"] );
            }
        }

        [Fact]
        public void KorrekturfaktorGehtVorDemStartAnDenReglerAuchWennErAblehnt() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf, true );
                // Snapshot taken before the page changes anything, so unchanged factors can be
                // compared afterwards.
                Hashtable vorher = Lesen( cm => cm.sendGetCorrOpenLoopRequest( "a" ) );
                // Durchfluss 45 zeigt dry_corr_45.
                Hauptfenster.Finde<ComboBox>( seite, "cbFlowRate_A" ).SelectedIndex = 8;
                Assert.Equal( vorher["dry_corr_45"], Text( seite, "txtKFaktor_A" ) );
                // 120 is accepted without a message.
                Assert.Empty( Eingeben( seite, "txtKFaktor_A", "120" ) );

                // Die Faktoren gehen vor jedem Start an den Regler, auch wenn er den Start ablehnt,
                // weil auf der Seite schon eine Messung läuft.
                Assert.True( Lesen( cm => cm.sendStartDryMeasureRequest( "a", "4000", "300" ) ) );
                List<String> meldungen;
                try {
                    meldungen = Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnStartA" ) );
                }
                finally {
                    // Stops the measurement started above even if the click throws, so the device
                    // is not left measuring for later tests.
                    Lesen( cm => cm.sendStopDryMeasureRequest( "a" ) );
                }
                // Exactly one message, the "not started" text, is shown.
                Assert.Equal( new[] { Program.Sprache.getText( "frmTrockenMessung.NotStarted", "frmTrockenMessung" ) }, meldungen );
                Assert.True( Hauptfenster.Finde<Control>( seite, "btnStartA" ).Enabled );
                Hashtable nachher = Lesen( cm => cm.sendGetCorrOpenLoopRequest( "a" ) );
                // The edited factor reached the device even though the start was refused, and the
                // factor for 40 l/min stayed as it was.
                Assert.Equal( "120", nachher["dry_corr_45"] );
                Assert.Equal( vorher["dry_corr_40"], nachher["dry_corr_40"] );
            }
        }

        [Fact]
        public void RegelkurvenfaktorWirdGespeichert() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) ) {
                Form seite = Oeffnen( hf, false );
                // The field is filled from the settings 1 loaded in Oeffnen.
                Assert.Equal( Program.hSettings1["fc_a_k"], Text( seite, "txt_fc_a_k" ) );
                // 151 is refused with exactly one WrongMF_K message, and 110 is then accepted
                // silently.
                Assert.Equal( new[] { Program.Sprache.getText( "Errors.WrongMF_K", "Errors" ) }, Eingeben( seite, "txt_fc_a_k", "151" ) );
                Assert.Empty( Eingeben( seite, "txt_fc_a_k", "110" ) );
                Assert.Empty( Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnSaveKFaktorA" ) ) );
                // After saving, the device's settings 1 return the new value.
                Assert.Equal( "110", Lesen( cm => cm.sendGetSettings1Request() )["fc_a_k"] );
            }
        }
    }
}
