using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace DRAVOVIK.ML
{
    /// <summary>
    /// Operationen mit Zipdateien
    /// </summary>
    class Zip
    {
        /// <!--Method-Definitions-->
        /// <summary>
        /// liest die LanguageDatei als Stream.
        /// </summary>
        /// <param name="MLDateiName">
        /// der Pfad der MLDatei.
        /// </param>
        /// <param name="LangDateiName">
        /// der relative Pfad der SprachDatei.
        /// </param>
        /// <returns>
        /// ein Eingabestream.
        /// </returns>
        /// <exception cref="FileNotFoundException">
        /// datei wurde nicht gefunden.
        /// </exception>
        /// <exception cref="NotSupportedException">
        /// kann auf die Datei nicht mit den angegebenen Einstellungen
        /// zugreifen.
        /// </exception>
        /// <exception cref="IOException">
        /// Stream kann nicht geschlossen oder geöffnet werden.
        /// </exception>
        internal static Stream getFileStream( String MLDateiName, String LangDateiName ) {
            Stream rtValue = null;
            //Eingabestreams öffnen
            ZipEntry ze = null;
            // Entry names are compared without regard to case, so "ML.IDX" also matches "ml.idx".
            String lower = LangDateiName.ToLower();
            ZipInputStream zis = new ZipInputStream(
                new FileStream( MLDateiName, FileMode.Open, FileAccess.Read ) );
            // The archive is scanned sequentially, and the first matching entry is used.
            while( ( ze = zis.GetNextEntry() ) != null ) {
                if( lower.Equals( ze.Name.ToLower() ) ) {
                    // Size can be unknown (negative), in which case the MemoryStream starts empty
                    // and grows as needed.
                    rtValue = new MemoryStream( ze.Size > 0 ? (int)ze.Size : 0 );
                    byte[] data = new byte[1024];
                    int leng = 0;
                    // Reads in 1024-byte blocks until the entry is exhausted, because Size cannot
                    // be relied on.
                    do {
                        leng = zis.Read( data , 0 , data.Length );
                        if( leng > 0 ) {
                            rtValue.Write( data, 0, leng );
                        }
                    } while( leng > 0 );
                    rtValue.Flush();
                    // gefunden: Schleifeanbruch
                    break;
                }
            }
            zis.Close();
            if( rtValue == null ) {
                // Thrown only after the archive has been closed, when no entry matched.
                throw new FileNotFoundException( "Die Datei '" + LangDateiName +
                "' wurde nicht gefunden.", MLDateiName );
            }
            // Rewinds to the start, because the XML reader reads from the current position.
            rtValue.Seek( 0, SeekOrigin.Begin );
            return rtValue;
        }

        /// <!--Method-Definitions-->
        /// <summary>
        /// liest den SprachIndex als Stream.
        /// </summary>
        /// <param name="MLDateiName">
        /// der Pfad der MLDatei.
        /// </param>
        /// <returns>
        /// ein Eingabestream.
        /// </returns>
        /// <exception cref="FileNotFoundException">
        /// datei wurde nicht gefunden.
        /// </exception>
        /// <exception cref="NotSupportedException">
        /// kann auf die Datei nicht mit den angegebenen Einstellungen
        /// zugreifen.
        /// </exception>
        /// <exception cref="IOException">
        /// Stream kann nicht geschlossen oder geöffnet werden.
        /// </exception>
        internal static Stream getIndexFileStream( String MLDateiName ) {
            // The index is an ordinary archive entry named by MLIndexName, matched without regard
            // to case.
            return Zip.getFileStream( MLDateiName, Languages.MLIndexName );
        }
    }
}
