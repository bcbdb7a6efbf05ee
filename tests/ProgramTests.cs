using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRAVOVIK.TALNEDOR.VarecoPlus;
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
            String daten = Path.Combine( Path.GetTempPath(), "varecoplus_test_" + Guid.NewGuid().ToString( "N" ) );
            Environment.SetEnvironmentVariable( "VARECOPLUS_DATA", daten );
            Assert.NotNull( MLFixture.Sprachen );
            return Program.createHauptfenster( ports );
        }

        public static T Finde<T>( Control c, String name ) where T : Control {
            return (T)c.Controls.Find( name, true ).Single();
        }
    }

    public class ProgramTests
    {
        [Fact]
        public void HauptfensterZeigtDieAnmeldungMitTexten() {
            using( ST_VarecoPro hf = Hauptfenster.Erstellen() ) {
                Form seite = hf.MdiChildren.Single();
                Assert.IsType<Anmeldung>( seite );
                Assert.Equal( "Anmelden", Hauptfenster.Finde<Control>( seite, "btnAnmelden" ).Text );
                Assert.NotEqual( "", hf.Text );
                Assert.Contains( hf.panVarecoProNavi, hf.Controls.Cast<Control>() );
            }
        }

        [Fact]
        public void AnmeldenMitLeeremBenutzerZeigtDenHinweis() {
            using( ST_VarecoPro hf = Hauptfenster.Erstellen() ) {
                hf.Show();
                Form seite = hf.MdiChildren.Single();
                List<String> texte = Oberflaeche.Meldungen( () => Oberflaeche.Klicken( seite, "btnAnmelden" ) );
                Assert.Equal( new[] { Program.Sprache.getText( "btnAnmelden_Click.Msg_01.Text", "Anmeldung" ) }, texte );
                Assert.Same( seite, hf.MdiChildren.Single() );
            }
        }
    }
}
