/*
 * Builds the main window the way Main does and checks login, first-start registration, the info
 * dialog and the empty-user hint. Hauptfenster.Vorbereiten points VARECOPLUS_DATA at a new
 * temporary folder and makes sure the shared language resource is loaded. Only after that does
 * Erstellen call Program.createHauptfenster. Anmelden builds a window on the device port of the
 * Geraet fixture, fills in the login page and answers the dispensing-point dialog. Finde looks
 * controls up by name anywhere in the control tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVOVIK.TALNEDOR.VarecoPlus;
using Microsoft.Win32;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Baut das Hauptfenster so, wie Main es tut: Datenordner in einem Temp-Ordner, die Sprache
    /// aus MLFixture (createLanguages geht nur einmal je Prozess).
    /// </summary>
    public static class Hauptfenster
    {
        public static ST_VarecoPro Erstellen(params string[] ports) {
            // Must run first, so the new data folder and the language resource are in place before
            // the window is created.
            Vorbereiten();
            return Program.createHauptfenster( ports );
        }

        /// <summary>Neuer Datenordner und die Sprache, bevor createHauptfenster oder Main läuft.</summary>
        public static void Vorbereiten() {
            String daten = Path.Combine( Path.GetTempPath(), "varecoplus_test_" + Guid.NewGuid().ToString( "N" ) );
            // A new folder per call means every window starts without saved data; this is why the
            // first login reports that no port has been saved yet.
            Environment.SetEnvironmentVariable( "VARECOPLUS_DATA", daten );
            // Reading the property triggers the fixture's one-time load of the language resource.
            Assert.NotNull( MLFixture.Sprachen );
        }

        /// <summary>
        /// Erster Start gegen den Stand-in: Hauptfenster mit dessen Schnittstelle, Anmeldung mit
        /// benutzer/passwort; der Dialog fragt nach der Zahl der Zapfpunkte (der Stand-in hat 4).
        /// Gibt das Fenster und die Meldungen der Anmeldung zurück.
        /// </summary>
        public static ST_VarecoPro Anmelden( Geraet g, out List<String> meldungen, String benutzer = "admin", String passwort = "admin", String zapfpunkte = "4" ) {
            ST_VarecoPro hf = Erstellen( g.Port );
            hf.Show();
            Form seite = hf.MdiChildren.Single();
            Finde<Control>( seite, "txtBenutzer" ).Text = benutzer;
            Finde<Control>( seite, "txtPasswort" ).Text = passwort;
            // The callback only answers frmDispenserCount. The texts of every other message box
            // end up in meldungen, which is handed back to the caller.
            meldungen = Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnAnmelden" ), dialog: f => {
                if( f is frmDispenserCount ) {
                    Finde<Control>( f, "txtDispenserCount" ).Text = zapfpunkte;
                    Oberflaeche.Klicken( f, "btnClose" );
                }
            } );
            return hf;
        }

        public static T Finde<T>( Control c, String name ) where T : Control {
            // The search is recursive, so nested controls are found. Single fails if the name
            // matches no control or more than one.
            return (T)c.Controls.Find( name, true ).Single();
        }
    }

    [Collection( "Geraet" )]
    public class ProgramTests
    {
        private readonly Geraet geraet;

        public ProgramTests( Geraet g ) {
            geraet = g;
        }

        [Fact]
        public void AnmeldungFindetDieZapfpunkteUndOeffnetDieUebersicht() {
            List<String> meldungen;
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out meldungen ) ) {
                // Beim ersten Start meldet die Anmeldung, dass noch keine Schnittstelle gespeichert ist.
                Assert.Equal( new[] { "Cannot find saved port name in the database" }, meldungen );
                Assert.IsType<MainForm>( hf.MdiChildren.Single() );
                // Both devices were found, in this order; device 000102 answers at addresses 3 and
                // 4.
                Assert.Equal( new[] { "000101", "000102" }, Program.hComPorts.Keys );
                Assert.Equal( new[] { 3, 4 }, Program.hComPorts["000102"] );
            }
        }

        [Fact]
        public void AnmeldungGelingtAuchWennNichtJederGenannteZapfpunktAntwortet() {
            List<String> meldungen;
            // Five dispensing points are requested but fewer answer, and login still opens the
            // overview. The map for 000102 holds only the addresses that replied.
            using( ST_VarecoPro hf = Hauptfenster.Anmelden( geraet, out meldungen, zapfpunkte: "5" ) ) {
                Assert.IsType<MainForm>( hf.MdiChildren.Single() );
                Assert.Equal( new[] { 3, 4 }, Program.hComPorts["000102"] );
            }
        }

        [Fact]
        public void StartOhneFreischaltcodeZeigtDieRegistrierungUndEndetOhneSie() {
            Hauptfenster.Vorbereiten();
            // The private static registry path is read by reflection, so the test can confirm
            // later that nothing was written there.
            String rkey = (String)typeof( frmSerial ).GetField( "rkey", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null );
            Form dialog = null;
            String pid = null;
            bool offen = false;
            // Registrieren mit einem Code meldet ihn als ungültig und lässt den Dialog offen; Abbrechen beendet.
            List<String> texte = Oberflaeche.Meldungen( () => Program.Main( new String[0] ), dialog: f => {
                dialog = f;
                pid = Hauptfenster.Finde<Control>( f, "txtProduktID" ).Text;
                Hauptfenster.Finde<Control>( f, "txtKey" ).Text = "--Begin Code--TU9OSVRPUg==--End Code--";
                f.BeginInvoke( (Action)( () => {
                    Oberflaeche.Klicken( f, "btnOK" );
                    // Recorded between the two clicks: after OK with an invalid code the dialog
                    // must still be visible.
                    offen = f.Visible;
                    Oberflaeche.Klicken( f, "btnCancel" );
                } ) );
            } );
            Assert.IsType<frmSerial>( dialog );
            Assert.Equal( "Registrierung", dialog.Text );
            // The product ID starts with the first four characters of the machine name, or fewer
            // if the name is shorter; Math.Min guards that case.
            Assert.StartsWith( Environment.MachineName.Substring( 0, Math.Min( 4, Environment.MachineName.Length ) ), pid );
            // The only message is the language resource's invalid-code text.
            Assert.Equal( new[] { Program.Sprache.getText( "ErrMsg.Msg_01.Text", "frmSerial" ) }, texte );
            Assert.True( offen );
            // Cancelling leaves no registry key behind and no main window open.
            Assert.Null( Registry.LocalMachine.OpenSubKey( rkey ) );
            Assert.DoesNotContain( Application.OpenForms.Cast<Form>(), f => f is ST_VarecoPro );
        }

        [Fact]
        public void HauptfensterZeigtDieAnmeldungMitTexten() {
            using( ST_VarecoPro hf = Hauptfenster.Erstellen() ) {
                Form seite = hf.MdiChildren.Single();
                Assert.IsType<Anmeldung>( seite );
                Assert.Equal( "Anmelden", Hauptfenster.Finde<Control>( seite, "btnAnmelden" ).Text );
                Assert.NotEqual( "", hf.Text );
                // The navigation panel is a direct child of the main window.
                Assert.Contains( hf.panVarecoProNavi, hf.Controls.Cast<Control>() );
            }
        }

        [Fact]
        public void InfoKnopfZeigtNameUndVersion() {
            using( ST_VarecoPro hf = Hauptfenster.Erstellen() ) {
                hf.Show();
                String titel = null, version = null;
                Oberflaeche.Meldungen( () => Oberflaeche.Klicken( hf.panVarecoProNavi, "btnInfo" ), dialog: f => {
                    titel = Hauptfenster.Finde<Label>( f, "lblTitel" ).Text;
                    version = Hauptfenster.Finde<Label>( f, "lblVersion" ).Text;
                    f.Close();
                } );
                Assert.Equal( Program.Sprache.getText( "Main.Msg_01.Titel", "Program" ), titel );
                Assert.NotEqual( "", titel );
                Assert.Equal( "Version " + typeof( Program ).Assembly.GetName().Version, version );
                Assert.NotEqual( "Version 0.0.0.0", version );
            }
        }

        [Fact]
        public void AnmeldenMitLeeremBenutzerZeigtDenHinweis() {
            using( ST_VarecoPro hf = Hauptfenster.Erstellen() ) {
                hf.Show();
                Form seite = hf.MdiChildren.Single();
                // No dialog callback is passed; the hint text is only recorded, and the login page
                // stays the only page.
                List<String> texte = Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnAnmelden" ) );
                Assert.Equal( new[] { Program.Sprache.getText( "btnAnmelden_Click.Msg_01.Text", "Anmeldung" ) }, texte );
                Assert.Same( seite, hf.MdiChildren.Single() );
            }
        }
    }
}
