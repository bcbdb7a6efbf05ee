/*
 * Builds the language resource for the whole process once and checks lookups against it. MLFixture
 * zips every file of the project's Sprachen folder into a temporary archive and hands it to
 * Languages.createLanguages. A lock combined with the null check on Languages.MLLanguages keeps
 * concurrent tests from creating the resource twice. MLTests checks text lookup with placeholder
 * replacement, empty results for unknown keys or sections, and the removal of escape sequences.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DRAVOVIK.ML;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DRAVOVIK.Tests
{
    /// <summary>
    /// Die Sprachressource des Prozesses: createLanguages geht nur einmal je Prozess, daher
    /// holen alle Tests sie hier. Die ML-Datei packt der Test aus der mitgelieferten
    /// Sprachdatei (DRAVOVIK.TALNEDOR.VarecoPlus/Sprachen).
    /// </summary>
    public static class MLFixture
    {
        private static readonly object sperre = new object();

        public static Languages Sprachen {
            get {
                lock( sperre ) {
                    if( Languages.MLLanguages == null ) {
                        // Four levels up from the test output folder, then into the application
                        // project's language folder.
                        String dir = Path.Combine( AppDomain.CurrentDomain.BaseDirectory,
                            "..", "..", "..", "..", "DRAVOVIK.TALNEDOR.VarecoPlus", "Sprachen" );
                        String zip = Path.Combine( Path.GetTempPath(), "ml_test_" + Guid.NewGuid().ToString( "N" ) + ".zip" );
                        using( ZipOutputStream zos = new ZipOutputStream( File.Create( zip ) ) ) {
                            foreach( String datei in Directory.GetFiles( dir ) ) {
                                byte[] data = File.ReadAllBytes( datei );
                                // Entries are named by file name alone, so the archive has a flat
                                // layout.
                                zos.PutNextEntry( new ZipEntry( Path.GetFileName( datei ) ) );
                                zos.Write( data, 0, data.Length );
                                zos.CloseEntry();
                            }
                        }
                        Languages.createLanguages( zip );
                    }
                    return Languages.MLLanguages;
                }
            }
        }
    }

    public class MLTests
    {
        [Fact]
        public void TexteAusDerMLDatei() {
            // getRessource(true) returns the German resource, as the language check below
            // confirms.
            if_LangRes res = MLFixture.Sprachen.getRessource( true );
            Assert.Equal( "de", res.Sprache );
            Assert.Equal( "Anmelden", res.getText( "Anmeldung.btnAnmelden", "Anmeldung" ) );
            // The dictionary replaces the placeholders $Datum and $Uhrzeit inside the looked-up
            // text.
            Assert.Equal( "Fehlerzeit läuft bis Montag, 12:00", res.getText( "AnzeigeAktualisieren.Text_03",
                new Dictionary<String, String> { { "$Datum", "Montag" }, { "$Uhrzeit", "12:00" } }, "frmAktuell" ) );
            // An unknown key returns an empty string rather than throwing an exception.
            Assert.Equal( "", res.getText( "gibtEsNicht", "Anmeldung" ) );
            // An unknown section also returns an empty string, even for a key that exists
            // elsewhere.
            Assert.Equal( "", res.getText( "Anmeldung.btnAnmelden", "gibtEsNicht" ) );
        }

        [Fact]
        public void EscapesequenzenWerdenAufgeloest() {
            // A backslash before $ is removed, leaving plain dollar signs.
            Assert.Equal( "$$", Languages.removeEscapesequenzen( @"\$\$" ) );
            // Four backslashes in a row are reduced to two.
            Assert.Equal( @"a\\b", Languages.removeEscapesequenzen( @"a\\\\b" ) );
        }
    }
}
