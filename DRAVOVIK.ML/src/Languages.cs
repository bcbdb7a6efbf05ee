using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace DRAVOVIK.ML
{
    /// <summary>
    /// Verwaltungsklasse für Sprachen. <br/>
    /// Diese Klasse stellt alle nötigen Funktionen zum Verwenden
    /// von mehrsprachigen Ressourcen bereit.
    /// </summary>
    public class Languages
    {
        /// <summary>
        /// Funktionszeichen zum 'escapen' von Sonderzeichen.
        /// </summary>
        public const char Escapezeichen = '\\';
        
        /// <summary>
        /// Bezeichnung der Index-Datei.
        /// </summary>
        public const string MLIndexName = "ML.IDX";

        /// <summary>
        /// Pfad der XSD-Ressource für den Index auf eine Embedded Resource.
        /// </summary>
        public const string MLIndexXSDRes = "DRAVOVIK.XML.Schemata.M_L.XSD";

        /// <summary>
        /// Pfad der XSD-Ressource für Sprachdateien auf eine Embedded Resource.
        /// </summary>
        public const string MLLangXSDRes = "DRAVOVIK.XML.Schemata.LANG.XSD";

        /// <summary>
        /// Eine mehrsprachige Resource.
        /// </summary>
        private static Languages MLLang = null;

        /// <summary>
        /// Array der Möglichen Variablenbegrenzungszeichen.
        /// </summary>
        private static char[] VarDel = {
                     ' ', '.', ',', ':', ';', '#', '~', '+', '*',
                     '\'', '-', '/', '^', '°', '!', '"', '§', '$', '%', '&',
                     '(', ')', '=', '?', '<', '>', '|', '@', '²', '³', '{',
                     '[', ']', '}', '\\', '´', '`', '€', (char)0, (char)1,
                     (char)2, (char)3, (char)4, (char)5, (char)6, (char)7,
                     (char)8, (char)9, (char)10, (char)11, (char)12, (char)13,
                     (char)14, (char)15, (char)16, (char)17, (char)18,(char)19,
                     (char)20, (char)21, (char)22, (char)23, (char)24, (char)25,
                     (char)26, (char)27, (char)28, (char)29, (char)30, (char)31,
                     'ÿ' };

        /// <summary>
        /// Das Variablenmarkerzeichen.
        /// </summary>
        public const char VariablenMarker = '$';

        /// <summary>
        /// Das Dokument der Standartsprache.
        /// </summary>
        protected XmlDocument docDefaultLang;

        /// <summary>
        /// Die MehrSprach-Datei oder das Verzeichnis
        /// in dem die Sprachdateien liegen.
        /// </summary>
        protected String MLFile;

        /// <summary>
        /// Liste der verfügbaren Sprachen. <br />
        /// Schlüssel = Bezeichnung der Sprache, Wert = Dateiname.
        /// </summary>
        protected SortedList<String, String> slSprachen;

        /// <summary>
        /// Die aktuelle Sprache.
        /// </summary>
        private String strCurLang;

        /// <summary>
        /// Methodendefinition eines Language-Change-Listeners
        /// </summary>
        /// <param name="Source">
        /// Quelle der Sprachänderung.
        /// </param>
        /// <param name="oldLang">
        /// alte Sprache.
        /// </param>
        /// <param name="newLang">
        /// neue Sprache.
        /// </param>
        public delegate void LangChangeHandler( Languages Source, String oldLang, String newLang );
        
        /// <summary>
        /// Eventdefinition für Language-Change-Events.
        /// </summary>
        private event LangChangeHandler LangChangeEvent;

        /// <summary>
        /// Erstellt ein neues Languages-Objekt.
        /// </summary>
        /// <param name="MLDatei">
        /// Speicherort der Sprachinformationen (Verzeichnis oder Datei).
        /// </param>
        /// <exception cref="XmlException">
        /// falscher Datentyp in der Indexdatei
        /// </exception>
        protected Languages( String MLDatei ) {
            // The index is read first, because the language list it fills is needed by both
            // property setters below.
            this.MLFile = MLDatei;
            this.docDefaultLang = null;
            this.strCurLang = null;
            XmlDocument doc = this.loadIndex();
            this.slSprachen = new SortedList<string, string>( doc.DocumentElement.ChildNodes.Count );
            for( XmlNode nod = doc.DocumentElement.FirstChild;
                nod != null;
                nod = nod.NextSibling ) {
                // A child without Bezeichnung or Dateiname has no attribute here, so reading
                // .Value throws and construction fails.
                String bez = nod.Attributes.GetNamedItem( "Bezeichnung" ).Value;
                String dat = nod.Attributes.GetNamedItem( "Dateiname" ).Value;
                // SortedList.Add throws ArgumentException when a Bezeichnung appears twice in the
                // index.
                this.slSprachen.Add( bez, dat );
            }
            // The default language is set before Sprache. The Sprache setter only loads a default
            // itself when docDefaultLang is still null, for example when the default file could
            // not be loaded.
            this.DefaultSprache = doc.DocumentElement.Attributes.GetNamedItem(
                "DefaultSprache" ).Value;
            // strCurLang is still null here, so this counts as a change. No listener can be
            // registered yet during construction.
            this.Sprache = this.DefaultSprache;
        }

        /// <summary>
        /// Erstellt ein neues Languages-Objekt anhand
        /// einer festen Sprache.
        /// </summary>
        /// <param name="Sprache">
        /// Bezeichnung der Sprache.
        /// </param>
        /// <param name="Sprachdatei">
        /// Name der Sprachdatei, die die Daten enthält.
        /// </param>
        /// <param name="Destination">
        /// Das Verzeichnis oder die ML-Datei, in der die
        /// Sprachdatei liegt.
        /// </param>
        /// <param name="docSprache">
        /// Das Dokument der Sprachressource.
        /// </param>
        /// <exception cref="XmlException">
        /// falscher Datentyp in der Indexdatei.
        /// </exception>
        protected Languages( String Sprache, String Sprachdatei,
                             String Destination, XmlDocument docSprache ) {
            // Reads no index. The list holds exactly the given language, and the caller supplies
            // its document as the default.
            this.MLFile = Destination;
            this.slSprachen = new SortedList<String,String>();
            this.slSprachen.Add( Sprache, Sprachdatei );
            this.docDefaultLang = docSprache;
            this.strCurLang = Sprache;
        }

        /// <summary>
        /// Fügt einen Sprachänderungslistener der Liste der Sprachänderungslistener hinzu.
        /// </summary>
        /// <param name="Listener">
        /// Der Sprachänderungslistener.
        /// </param>
        /// <returns>
        /// die Referenz auf den Sprachlistener oder null falls nicht hinzugefügt.
        /// </returns>
        public LangChangeHandler addLangChangeListener( LangChangeHandler Listener ) {
            // A null listener is never added, and null is returned to signal that.
            if( Listener != null ) {
                try {
                    this.LangChangeEvent += Listener;
                } catch {
                    Listener = null;
                }
            }
            return Listener;
        }

        /// <summary>
        /// Erstellt die Mehrsprachenressource.
        /// </summary>
        /// <param name="PfadName"> 
        /// das Verzeichnis oder die Datei, in der die Sprachdateien gespeichert sind. 
        /// </param>
        /// <returns> 
        /// Eine Referenz auf ein passendes Languages-Objekt.
        /// </returns >
        /// <exception cref="XmlException">
        /// falscher Datentyp in der Indexdatei.
        /// </exception>
        /// <exception cref="MethodAccessException">
        /// es ist bereits eine ML-Ressource geöffnet.
        /// </exception>
        public static Languages createLanguages(String PfadName) {
            // Only one instance can be created through this factory, and no code shown here clears
            // MLLang. Every later call throws.
            if (Languages.MLLang != null) {
                throw new MethodAccessException("Es ist bereits eine " +
                    "ML-Ressource geöffnet");
            }
            Languages l = new Languages(PfadName);
            Languages.MLLang = l;
            return l;
        }

        /// <summary>
        /// Findet die letzte oder erste Position einer Variable im Text.
        /// </summary>
        /// <param name="Text">
        /// der zu durchsuchende Text.
        /// </param>
        /// <param name="startIndex">
        /// der anfangindex der suche. (int.MaxValue oder Text.Length für 'ans Ende')
        /// </param>
        /// <returns>
        /// Indexarray [0] = Start der Variable, [1] = Ende der Variable.
        /// </returns>
        public static int[] findVarPosition( String Text, int startIndex ) {
            // A negative startIndex starts the search at 0, and a startIndex at or past the end
            // gives -1, which skips the loop and returns {-1, -1}. For example, Text "Hi $x" with
            // startIndex 10 returns {-1, -1}.
            int[] rtValue = { ( ( startIndex < 0 ) ? 0 :
                                  ( ( startIndex < Text.Length ) ?
                                    startIndex : -1 ) ), -1 };
            // Stops at a marker at index 0, or at a marker not preceded by Escapezeichen. An
            // escaped marker still stops the loop when it is the last character or when a
            // delimiter follows it. Only an escaped marker followed by a non-delimiter, as in
            // "\$name", is skipped.
            while( rtValue[0] > -1 ) {
                // On the first pass rtValue[0] may point at any character. Later passes always
                // land on a marker through IndexOf.
                if( Text[rtValue[0]].Equals( VariablenMarker ) ) {
                    if( rtValue[0] == 0 ) {
                        break;
                    }
                    char zn = Text[rtValue[0]-1];
                    if( !zn.Equals( Escapezeichen ) ||
                        rtValue[0]+1 >= Text.Length ||
                        isDelimiter( Text[rtValue[0]+1] ) ) {
                        break;
                    }
                }
                // Moves past the current position so that IndexOf cannot find the same marker
                // again. It yields -1 when the text ends.
                rtValue[0]++;
                rtValue[0] = ( ( rtValue[0] < Text.Length ) ?
                               Text.IndexOf( VariablenMarker, rtValue[0] ) : -1 );
            }
            if( rtValue[0] > -1 ) {
                // The end is the first delimiter after the marker, or -1 if the variable runs to
                // the end of the text. For example, "Hi $name!" gives {3, 8}.
                rtValue[1] = Text.IndexOfAny( Languages.VariablenDelimiter, rtValue[0]+1 );
            }
            return rtValue;
        }

        /// <summary>
        /// Bezieht eine Ressource (Texte) der Standartsprache.
        /// </summary>
        /// <param name="doPreload">
        /// soll der Bereich vorgeladen werden.
        /// </param>
        /// <returns>
        /// Referenz auf den Texte-Container.
        /// </returns>
        /// <exception cref="XmlException">
        /// falscher Datentyp in der Sprachdatei.
        /// </exception>
        /// <exception cref="IOException">
        /// Stream kann nicht geschlossen oder geöffnet werden.
        /// </exception>
        public if_LangRes getRessource( bool doPreload ) {
            if_LangRes rtValue = null;
            // When the current language is unknown or its file fails to load, userLangDoc is null.
            // PreloadLangRes then uses only the default document.
            XmlDocument userLangDoc = this.loadSprache(this.Sprache);
            // Only preloading is supported. Passing false always returns null.
            if( doPreload ) {
                rtValue = new PreloadLangRes( userLangDoc, this.docDefaultLang );
            }
            return rtValue;
        }

        /// <summary>
        /// Bezieht eine Ressource (Texte) der Standartsprache eines Bereiches.
        /// </summary>
        /// <param name="doPreload">
        /// soll der Bereich vorgeladen werden.
        /// </param>
        /// <param name="Bereich">
        /// der Name des Bereiches der geladen werden soll.
        /// </param>
        /// <returns>
        /// Referenz auf den Texte-Container.
        /// </returns>
        /// <exception cref="XmlException">
        /// falscher Datentyp in der Sprachdatei.
        /// </exception>
        /// <exception cref="IOException">
        /// Stream kann nicht geschlossen oder geöffnet werden.
        /// </exception>
        public if_LangRes getRessource( bool doPreload, String Bereich ) {
            // Linear search by Bezeichnung, which ends with null when no area matches. This
            // requires docDefaultLang to be loaded.
            XmlNode defaultBereich = this.docDefaultLang.DocumentElement.FirstChild;
            for( ;
                defaultBereich != null && !defaultBereich.Attributes.GetNamedItem( "Bezeichnung" )
                    .Value.Equals( Bereich );
                defaultBereich = defaultBereich.NextSibling) {
                ;
            }
            XmlDocument userDoc = this.loadSprache( this.Sprache );
            // Falls back to the default document when the current language cannot be loaded. In
            // that case both lookups find the same area.
            if( userDoc == null ) {
                userDoc = this.docDefaultLang;
            }
            XmlNode userBereich = userDoc.DocumentElement.FirstChild;
            for( ;
                userBereich != null && !userBereich.Attributes.GetNamedItem(
                    "Bezeichnung" ).Value.Equals( Bereich );
                userBereich = userBereich.NextSibling ) {
                    ;
            }
            if( doPreload ) {
                // If the area is missing in the default document, defaultBereich is null and the
                // PreloadLangRes constructor fails on it.
                return new PreloadLangRes( userBereich as XmlElement, defaultBereich as XmlElement );
            } else {
                return null;
            }
        }

        /// <summary>
        /// Ermittelt den Namen einer Variable.
        /// </summary>
        /// <param name="Text">
        /// die Grundzeichenkette.
        /// </param>
        /// <param name="Position">
        /// die Positionen der Variable in einem Array.
        /// </param>
        /// <returns>
        /// der Variablenname.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// falsche Werte in Position.
        /// </exception>
        public static String getVarName( String Text, int[] Position ) {
            // Position must hold {start, end}, where start >= 0, start has at least one character
            // after it, and end is either -1 or at least start+2. Anything else throws.
            if( Position.Length != 2
                || Position[0]+2 > Text.Length
                || Position[0] < 0
                || Position[1] >= Text.Length
                || ( Position[1] > -1 && ( Position[0]+2 > Position[1] ) ) ) {
                throw new ArgumentOutOfRangeException( "Position" );
            }
            // The name keeps the leading marker. For example, "Hi $name!" with {3, 8} gives
            // "$name", so keys in a variables dictionary must include the '$'.
            if( Position[1] > -1 ) {
                return Text.Substring( Position[0],
                    Position[1]-Position[0] );
            } else {
                return Text.Substring( Position[0] );
            }
        }

        /// <summary>
        /// Prüft auf Begrenzungszeichen.
        /// </summary>
        /// <param name="Zeichen">
        /// eine Referenz des zu prüfenden Zeichens.
        /// </param>
        /// <returns> 
        /// true falls Zeichen ein Zeichen eines
        /// im VariablenDelimiter festgelegten Zeichenbereich ist.
        /// </returns>
        public static bool isDelimiter( char Zeichen ) {
            // Linear scan over VarDel.
            foreach( char mem in Languages.VarDel ) {
                if( mem.Equals( Zeichen ) ) {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Lädt den XML-Index.
        /// </summary>
        /// <returns>
        /// Das Dokument des Index.
        /// </returns>
        /// <exception cref="XmlException">
        /// falscher Datentyp.
        /// </exception>
        /// <exception cref="IOException">
        /// Stream kann nicht geschlossen oder geöffnet werden.
        /// </exception>
        protected XmlDocument loadIndex() {
            // Zip returns a MemoryStream holding the whole entry, so the stream is only closed
            // after parsing.
            Stream s = Zip.getIndexFileStream( this.MLFile );
            XmlDocument rtValue = XML.openIndex( s );
            s.Close();
            return rtValue;
        }

        /// <summary>
        /// Lädt eine Sprachressource.
        /// </summary>
        /// <param name="Sprache">
        /// die Sprache.
        /// </param>
        /// <returns>
        /// Das Dokument der Sprache.
        /// </returns>
        /// <exception cref="XmlException">
        /// falscher Datentyp in der Sprachdatei.
        /// </exception>
        /// <exception cref="IOException">
        /// Stream kann nicht geschlossen oder geöffnet werden.
        /// </exception>
        protected XmlDocument loadSprache( String Sprache ) {
            XmlDocument rtValue = null;
            try {
                // A null or unknown language gives null. Any failure while opening, unpacking or
                // validating also gives null, because the catch below swallows it.
                if( Sprache != null && this.slSprachen.Keys.Contains( Sprache ) ) {
                    rtValue = XML.openLanguage( Zip.getFileStream( this.MLFile,
                        this.slSprachen[Sprache] ) );
                }
            } catch {
                rtValue = null;
            }
            return rtValue;
        }

        /// <summary>
        /// Löst das Ereigniss, dass die Sprache gewechselt wurde aus.
        /// </summary>
        /// <param name="oldLang">
        /// die alte Sprache.
        /// </param>
        /// <param name="newLang">
        /// die neue Sprache.
        /// </param>
        private void OnLangChange( String oldLang, String newLang ) {
            // The null check is needed because raising an event with no handlers would throw
            // NullReferenceException.
            if( this.LangChangeEvent != null ) {
                try {
                    // Handlers run in the order they were added. An exception in one stops the
                    // rest of the invocation list and is then swallowed.
                    this.LangChangeEvent( this, oldLang, newLang );
                } catch {
                    ;
                }
            }
        }

        /// <summary>
        /// Löst escapte Zeichen in einem Text auf.
        /// </summary>
        /// <param name="Text">
        /// der forzusetzende Text.
        /// </param> 
        /// <returns>
        /// der Text ohne escapezeichen im Normalzustand.
        /// </returns>
        public static String removeEscapesequenzen( String Text ) {
            // allgemeine Escapesequenz aufloesen
            String textEscape = Escapezeichen+"" + VariablenMarker;
            // Pass 1 removes the escape character before a marker unless that escape character is
            // itself escaped. Pass 2 then collapses double escape characters. For example, "\$x"
            // becomes "$x", and "a\\\\b" becomes "a\\b".
            String tmp = Text;
            for( int sIndex = tmp.IndexOf( textEscape );
                 sIndex > -1;
                 sIndex = tmp.IndexOf( textEscape, sIndex + 1 ) ) {
                if( sIndex != 0 ) {
                    if( sIndex > 0 ) {
                        char curChar = tmp[sIndex-1];
                        if( curChar.Equals( Escapezeichen ) ) {
                            continue;
                        }
                    }
                }
                // Removes only the escape character. The next search starts at sIndex+1, so the
                // marker that now sits at sIndex is not examined again.
                tmp = tmp.Remove( sIndex, 1 );
            }
            // doppelte Slashes in einfache Aufloesen
            textEscape = Escapezeichen+"" + Escapezeichen;
            // Runs after the marker pass, so a "\\" directly before a marker is still present here
            // and is collapsed to a single escape character.
            for( int sIndex = tmp.IndexOf( textEscape );
                 sIndex > -1;
                 sIndex = tmp.IndexOf( textEscape, sIndex + 1 ) ) {
                // The next search starts at sIndex+1, so the remaining escape character is kept.
                tmp = tmp.Remove( sIndex, 1 );
            }
            return tmp;
        }

        /// <summary>
        /// removes the LangChangeListener from the LangChangeListener-List.
        /// </summary>
        /// <param name="Listener">
        /// the listener.
        /// </param>
        public void removeLangChangeListener( LangChangeHandler Listener ) {
            if( Listener != null ) {
                try {
                    this.LangChangeEvent -= Listener;
                } catch {
                    ;
                }
            }
        }

        /// <summary>
        /// Ersetzt eine Variable in einem Text mit einem anderen Text.
        /// </summary>
        /// <param name="Text">
        /// der Text.
        /// </param>
        /// <param name="Position">
        /// die Stelle der Variable im Text.
        /// </param>
        /// <param name="Value">
        /// der neue Wert.
        /// </param>
        /// <returns>
        /// der ersetzte Text.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// falsche Werte in Position.
        /// </exception>
        public static String replaceVar( String Text, int[] Position, String Value ) {
            if( Position.Length != 2 
                || Position[0]+2 > Text.Length 
                || Position[0] < 0
                || Position[1] >= Text.Length
                || ( Position[1] > -1 && ( Position[0]+2 > Position[1] ) ) ) {
                throw new ArgumentOutOfRangeException( "Position" );
            }
            // A null value counts as the empty string, which removes the variable from the text.
            if( Value == null ) {
                Value = "";
            }
            StringBuilder sb = null;
            // Keeps the text before the marker, then adds the value. For example, "Hi $name!" with
            // {3, 8} and "Bob" gives "Hi Bob!".
            if( Position[0] > 0 ) {
                sb = new StringBuilder( Text.Substring( 0, Position[0] ) );
                sb.Append( Value );
            } else {
                sb = new StringBuilder( Value );
            }
            // An end of -1 means the variable ran to the end of the text, so nothing follows the
            // value.
            if( Position[1] > -1 ) {
                sb.Append( Text.Substring( Position[1] ) );
            }
            return sb.ToString();
        }

        /// <!--Property-Definitions-->
        /// Gibt die Bezeichnung der Standartsprache zurück.
        /// <returns>
        /// Gibt die Bezeichnung der Standartsprache zurück.
        /// </returns>
        /// <value> Legt die Bezeichnung der Standartsprache fest.</value> 
        /// <exception cref="MissingManifestResourceException">
        /// Sprachdatei wurde nicht gefunden.
        /// </exception>
        /// <exception cref="XmlException">
        /// falscher Datentyp in der verwendeten Sprachdatei.
        /// </exception>
        /// <exception cref="IOException">
        /// Stream kann nicht geschlossen oder geöffnet werden.
        /// </exception>
        public String DefaultSprache {
            get {
                // Gives the empty string when no default document has been loaded.
                String rtValue = "";
                if( this.docDefaultLang != null ) {
                    rtValue = this.docDefaultLang.DocumentElement.Attributes.GetNamedItem( "lang" )
                        .Value;
                }
                return rtValue;
            }
            set {
                // An unknown or unloadable language leaves the previous default document in place,
                // and no error is raised.
                XmlDocument doc = this.loadSprache( value );
                if( doc != null ) {
                    this.docDefaultLang = doc;
                }
            }
        }

        /// <summary>
        /// Gibt eine Referenz auf die Mehrsprachenressource zurück. 
        /// </summary>
        /// <returns> 
        /// Die Mehrsprachenressource.
        /// </returns>
        public static Languages MLLanguages {
            get {
                return Languages.MLLang;
            }
        }

        /// <summary>
        /// Gibt die Bezeichnung der aktuellen Sprache zurück.
        /// </summary>
        /// <returns>
        /// Gibt die Bezeichnung der aktuellen Sprache zurück.
        /// </returns>
        /// <value> Legt die Bezeichnung der aktuellen Sprache fest.</value> 
        public String Sprache {
            get {
                return this.strCurLang;
            }
            set {
                // A null or unknown language is ignored without notice.
                if( value != null && this.slSprachen.Keys.Contains( value ) ) {
                    // The first valid language becomes the default when none could be loaded
                    // before.
                    if( this.docDefaultLang == null ) {
                        this.DefaultSprache = value;
                    }
                    String alteSprache = this.strCurLang;
                    this.strCurLang = value;
                    try {
                        // Listeners are notified only when the value actually changes.
                        if( !value.Equals( alteSprache ) ) {
                            this.OnLangChange( alteSprache, this.strCurLang );
                        }
                    } catch( Exception ) {
                        //Abfangen einfach das evt. im EventHandler geworfene Exception.
                    }
                }
            }
        }

        /// <summary>
        /// Gibt eine Liste der verwendeten Sprachen zurück.
        /// </summary>
        /// <returns>
        /// Gibt eine Liste der verwendeten Sprachen zurück.
        /// </returns>
        public IList<String> Sprachen {
            get {
                // Returns a copy in key order, so callers cannot alter the language list through
                // it.
                return new List<String>( this.slSprachen.Keys );
            }
        }

        /// <summary>
        /// Gibt die Begrenzungszeichen einer Variablen zurück.
        /// </summary>
        /// <returns>
        /// Gibt die Begrenzungszeichen einer Variablen zurück.
        /// </returns>
        public static char[] VariablenDelimiter {
            get {
                // Returns the shared array itself, not a copy. Writing to it changes what
                // isDelimiter and findVarPosition treat as delimiters.
                return VarDel;
            }
        }
        
    }
}
