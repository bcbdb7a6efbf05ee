/*
 * Drives the Aktuell page through the main window from Hauptfenster.Anmelden and checks what it
 * shows or writes against values read over a second connection of its own (Zugang). Each test sets
 * the error state of a side with Fehlerstand, opens the page with Oeffnen and runs its clicks
 * inside Oberflaeche.Meldungen, which collects message boxes so the test can assert that none
 * appeared. Zugang reaches the CommunicationManager's non-public writers and its serial connector
 * by reflection. Several tests write the device values they changed back at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVOVIK.Core;
using DRAVOVIK.TALNEDOR.VarecoPlus;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Die Seite Aktuell (frmAktuell, Dialog frmFehlerzeit) am Zapfpunkt 1 des Stand-ins (000101).
    /// Was die Seite schreibt, wird über eine eigene Verbindung frisch vom Gerät gelesen.
    /// </summary>
    [Collection( "Geraet" )]
    public class AktuellTests
    {
        private readonly Geraet geraet;

        public AktuellTests( Geraet g ) {
            geraet = g;
        }

        [Fact]
        public void LiveAnsichtFolgtDemGeraetUndZeigtDieSeiteImFehler() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) )
            using( Zugang z = new Zugang() ) {
                // The limit comes from the device, so the expected texts follow whatever
                // max_err_count it is set to; b's old state is kept so it can be written back at
                // the end.
                Hashtable s1 = z.Cm.sendGetSettings1Request();
                int max = int.Parse( s1["max_err_count"].ToString() );
                Hashtable altB = z.Cm.sendGetErrorStateRequest( "b" );
                z.Fehlerstand( "a", 0, 0 );
                // 754 s elapsed, which the page must show as 0:12:34 (12 × 60 + 34 = 754).
                z.Fehlerstand( "b", max, 754 );
                // Eine laufende Trockenmessung lässt die Mengen der Seite a steigen.
                Assert.True( z.Cm.sendStartDryMeasureRequest( "a", "4000", "300" ) );
                List<String> texte = Oberflaeche.Meldungen( () => {
                    Form seite = Oeffnen( hf );
                    HashSet<String> mengen = new HashSet<String>();
                    // Gathers each text the petrol label shows until four different ones were
                    // seen, which proves the display follows the running measurement.
                    Oberflaeche.Warten( () => { mengen.Add( Text( seite, "lblBenzin_A" ) ); return mengen.Count >= 4; } );
                    Assert.True( z.Cm.sendStopDryMeasureRequest( "a" ) );
                    Hashtable a = z.Cm.sendGetMeasureValuesRequest( "a" ), b = z.Cm.sendGetMeasureValuesRequest( "b" );
                    // The measurement is stopped, so the values are fixed; waiting until the label
                    // matches the final device value makes the other labels current before they
                    // are compared.
                    Oberflaeche.Warten( () => Text( seite, "lblBenzin_A" ) == Liter( a["pet_amount"] ) );
                    Assert.Equal( new[] { Liter( a["gas_amount"] ), Quote( a["diff_pet_gas"] ), "0", "0:00:00", "OK." },
                        new[] { "lblGas_A", "txtFehlerquote_A", "txtFehleranzahl_A", "lblZeit_A", "lblFehlerzeit_A" }.Select( n => Text( seite, n ) ) );
                    Assert.Equal( new[] { Liter( b["pet_amount"] ), Liter( b["gas_amount"] ), Quote( b["diff_pet_gas"] ), max.ToString(), "0:12:34" },
                        new[] { "lblBenzin_B", "lblGas_B", "lblFehlerquote_B", "txtFehleranzahl_B", "lblZeit_B" }.Select( n => Text( seite, n ) ) );
                    // Höchstzahl erreicht: die Abschaltzeit läuft bis err_off_time (Minuten) abgelaufen ist.
                    DateTime ende = DateTime.Now.AddSeconds( int.Parse( s1["err_off_time"].ToString() ) * 60 - 754 );
                    // Only the long date is compared, so a few seconds between the device clock
                    // and this one do not matter. Example: err_off_time 60 gives 3600 − 754 = 2846
                    // s from now.
                    Assert.StartsWith( "Fehlerzeit läuft bis " + ende.ToLongDateString(), Text( seite, "lblFehlerzeit_B" ) );
                } );
                Assert.Empty( texte );
                z.Fehlerstand( "b", int.Parse( altB["curr_err_count"].ToString() ), int.Parse( altB["curr_err_off_t"].ToString() ) );
            }
        }

        [Fact]
        public void GeberwerteGehenAnsGeraet() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) )
            using( Zugang z = new Zugang() ) {
                Hashtable alt = z.Cm.sendGetSettings1Request();
                List<String> texte = Oberflaeche.Meldungen( () => {
                    Form seite = Oeffnen( hf );
                    // Values 2.5, 3.5, 4.5 and 5.5 are typed with one decimal in the current
                    // culture; the device stores tenths, hence 25, 35, 45, 55.
                    double wert = 2.5;
                    foreach( String seiteUndGeber in new[] { "BenzinGeber_A", "GasGeber_A", "BenzinGeber_B", "GasGeber_B" } ) {
                        Hauptfenster.Finde<Control>( seite, "txt" + seiteUndGeber ).Text = wert.ToString( "F1" );
                        // The B buttons are named Bezingeber_B and Gasgeber_B, so Replace turns
                        // the field name into the button name; the A names match unchanged.
                        Oberflaeche.Klicken( seite, "btn" + seiteUndGeber.Replace( "BenzinGeber_B", "Bezingeber_B" ).Replace( "GasGeber_B", "Gasgeber_B" ) );
                        wert += 1;
                    }
                } );
                Assert.Empty( texte );
                Hashtable neu = z.Cm.sendGetSettings1Request();
                Assert.Equal( new[] { "25", "35", "45", "55" },
                    new[] { "a_petrol", "a_gas", "b_petrol", "b_gas" }.Select( k => neu["pulse_valency_side_" + k].ToString() ) );
                // Writes the whole settings table read before the test back to the device.
                z.Senden( "sendSetSettings1Request", alt );
            }
        }

        [Fact]
        public void FehleranzahlPlusEinsUndReset() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) )
            using( Zugang z = new Zugang() ) {
                int max = int.Parse( z.Cm.sendGetSettings1Request()["max_err_count"].ToString() );
                // Two below the limit with 500 s, so the first click raises the count without
                // touching the time.
                z.Fehlerstand( "a", max - 2, 500 );
                List<String[]> staende = new List<String[]>();
                List<String> texte = Oberflaeche.Meldungen( () => {
                    Form seite = Oeffnen( hf );
                    // One fresh read after each click gives one [count, seconds] pair per button;
                    // with max 10: 9/500, 10/0, 0/0.
                    foreach( String knopf in new[] { "btnFehleranzahlsetzen_A", "btnFehleranzahlsetzen_A", "btnFehleranzahlreset_A" } ) {
                        Oberflaeche.Klicken( seite, knopf );
                        staende.Add( z.Fehler( "a" ) );
                    }
                } );
                Assert.Empty( texte );
                // Erst beim Erreichen der Höchstzahl beginnt die Abschaltzeit bei 0.
                Assert.Equal( new[] { new[] { ( max - 1 ).ToString(), "500" }, new[] { max.ToString(), "0" }, new[] { "0", "0" } }, staende );
            }
        }

        [Fact]
        public void FehlerzeitUeberDenDialog() {
            List<String> m;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out m ) )
            using( Zugang z = new Zugang() ) {
                // Eingabe, gedrückter Knopf (setzen / Abbrechen); Stunden:Minuten, über 256 h wird gekappt.
                // Leer oder mehr als 59 Minuten: setzen ist gesperrt, es bleibt nur Abbrechen.
                Queue<String[]> schritte = new Queue<String[]>( new[] { new[] { "002:30", "btnFehlerzeit_A" }, new[] { "005:00", "aCoMButton1" },
                    new[] { "", "aCoMButton1" }, new[] { "001:75", "aCoMButton1" }, new[] { "300:45", "btnFehlerzeit_A" } } );
                List<bool> frei = new List<bool>();
                List<String> zeiten = new List<String>();
                List<bool> bedienbar = new List<bool>();
                List<String> texte = Oberflaeche.Meldungen( () => {
                    Form seite = Oeffnen( hf );
                    // Each pass opens the dialog through the page button; the dialog callback
                    // takes one step, so the loop ends once every step is used.
                    while( schritte.Count > 0 ) {
                        Oberflaeche.Klicken( seite, "btnFehlerzeit_A" );
                        // 002:30 gives 2 × 3600 + 30 × 60 = 9000 s; cancelled steps leave it;
                        // 300:45 is capped at 256 × 3600 = 921600.
                        zeiten.Add( z.Fehler( "a" )[1] );
                        bedienbar.Add( hf.Enabled && seite.Enabled );
                    }
                }, dialog: d => {
                    // Called from the Meldungen timer once for each newly seen modal form that is
                    // not a message box.
                    String[] s = schritte.Dequeue();
                    Hauptfenster.Finde<Control>( d, "txtFehlerZeit_A" ).Text = s[0];
                    // Read after the text is entered, so it records whether that input unlocks the
                    // set button.
                    frei.Add( Hauptfenster.Finde<Control>( d, "btnFehlerzeit_A" ).Enabled );
                    Oberflaeche.Klicken( d, s[1] );
                } );
                Assert.Empty( texte );
                Assert.Equal( new[] { true, true, false, false, true }, frei );
                Assert.Equal( new[] { "9000", "9000", "9000", "9000", "921600" }, zeiten );
                // Nach dem Schließen des Dialogs ist das Hauptfenster wieder bedienbar.
                Assert.DoesNotContain( false, bedienbar );
                // Leaves side a without errors or running time.
                z.Fehlerstand( "a", 0, 0 );
            }
        }

        /// <summary>
        /// Öffnet die Seite für Zapfpunkt 1, wie die Navigation es tut, und wartet auf die erste Anzeige.
        /// </summary>
        private static Form Oeffnen( ST_VarecoPro hf ) {
            Program.sReceiver = "1";
            hf.showSeite( Seiten.Aktuell );
            // Single fails if no page or more than one child window is open.
            Form seite = hf.MdiChildren.Single();
            // Both time labels stay empty until the page has shown its first values.
            Oberflaeche.Warten( () => Text( seite, "lblZeit_A" ) != "" && Text( seite, "lblZeit_B" ) != "" );
            return seite;
        }

        private static String Text( Control c, String name ) {
            return Hauptfenster.Finde<Control>( c, name ).Text;
        }

        /// <summary>Mengen kommen in 1/100 l, die Fehlerquote in 1/10 %.</summary>
        private static String Liter( object wert ) {
            // 1234 becomes 12.34, with the decimal sign of the current culture.
            return String.Format( "{0:0.00}", double.Parse( wert.ToString() ) / 100.0 );
        }

        private static String Quote( object wert ) {
            // 57 becomes 5.7, with the decimal sign of the current culture.
            return String.Format( "{0:0.0}", double.Parse( wert.ToString() ) / 10.0 );
        }

        /// <summary>
        /// Eine eigene Verbindung zum Stand-in, wie jede Seite sie öffnet (Zapfpunkt 1).
        /// </summary>
        private sealed class Zugang : IDisposable
        {
            public readonly CommunicationManager Cm;

            public Zugang() {
                // Point 1 is selected before the manager is created and its port opened.
                Program.sReceiver = "1";
                Cm = new CommunicationManager();
                Verbinder().CreateAndOpenSerialPort();
            }

            private SerialConnector Verbinder() {
                // The connector is a private field of the manager, read by reflection.
                return (SerialConnector)typeof( CommunicationManager ).GetField( "serialConnector", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( Cm );
            }

            /// <summary>Ruft eine der internen Schreibmethoden des CommunicationManager.</summary>
            public void Senden( String methode, Hashtable werte ) {
                // Finds the non-public method by name and passes werte as its only argument; an
                // exception it throws arrives wrapped in TargetInvocationException.
                typeof( CommunicationManager ).GetMethod( methode, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( Cm, new object[] { werte } );
            }

            public void Fehlerstand( String seite, int anzahl, int sekunden ) {
                Senden( "sendSetErrorStateRequest", new Hashtable { { "side", seite }, { "curr_err_count", anzahl }, { "curr_err_off_t", sekunden } } );
            }

            /// <summary>Fehleranzahl und abgelaufene Abschaltzeit (s) einer Seite, frisch gelesen.</summary>
            public String[] Fehler( String seite ) {
                // Returns the count first and the elapsed off time in seconds second, both as the
                // device's text.
                Hashtable h = Cm.sendGetErrorStateRequest( seite );
                return new[] { h["curr_err_count"].ToString(), h["curr_err_off_t"].ToString() };
            }

            public void Dispose() {
                // Releases the connector whose port the constructor opened.
                Verbinder().Dispose();
            }
        }
    }
}
