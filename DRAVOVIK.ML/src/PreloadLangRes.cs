using System;
using System.Collections.Generic;
using System.Xml;

namespace DRAVOVIK.ML
{
    /// <summary>
    /// Container für eine Sprache.
    /// </summary>
    public class PreloadLangRes : if_LangRes
    {
        /// <summary>
        /// Datenhalter.
        /// </summary>
        protected SortedList<String, SortedDictionary<String, String>> Data;

        /// <summary>
        /// die aktuelle Sprache.
        /// </summary>
        private String sprache;

        /// <summary>
        /// der Bereichsname.
        /// </summary>
        protected String strBereich;

        /// <summary>
        /// Erstellt einen neuen Container für Ressourcen.
        /// </summary>
        private PreloadLangRes() {
            this.sprache = "";
            this.strBereich = null;
            this.Data = new SortedList<String,SortedDictionary<String,String>>();
        }

        /// <summary>
        /// Erstellt einen neuen Container für Ressourcen.
        /// </summary>
        /// <param name="UserLang">
        /// ein gültiges LangDocument für die gewünschte Sprache,
        /// kann null sein.
        /// </param>
        /// <param name="DefaultLang">
        /// ein gültiges LangDocument für die Standartsprache,
        /// darf nicht null sein.
        /// </param>
        /// <exception cref="ArgumentException">
        /// der Übergabeparameter ist keine gültige Spracheressource.
        /// </exception>
        public PreloadLangRes( XmlDocument UserLang, XmlDocument DefaultLang )
            : this() {
            // UserLang may be null. DefaultLang must not be null, or this constructor throws
            // NullReferenceException.
            if( UserLang != null && !UserLang.DocumentElement.Name.Equals( "DRAVOVIK_lang" ) ) {
                throw new ArgumentException( "Das XmlDocument ist keine Sprachressource.", 
                    "UserLang" );
            }
            if( !DefaultLang.DocumentElement.Name.Equals( "DRAVOVIK_lang" ) ) {
                throw new ArgumentException( "Das XmlDocument ist kein 'Sprachressource'.", 
                    "DefaultLang" );
            }
            // Default texts are loaded first and user texts are layered on top, per ID. The user
            // language overrides any ID it defines, and every other ID keeps its default text.
            XmlElement element = DefaultLang.DocumentElement.FirstChild as XmlElement;
            while( element != null ) {
                SortedDictionary<String, String> sl = new SortedDictionary<String,String>();
                this.putTexte( sl, element );
                // If the default document has two areas with the same name, the later one replaces
                // the earlier one.
                this.Data[element.Attributes.GetNamedItem("Bezeichnung").Value] = sl;
                element = element.NextSibling as XmlElement;
            }
            if( UserLang != null ) {
                element = UserLang.DocumentElement.FirstChild as XmlElement;
                while( element != null ) {
                    SortedDictionary<String, String> sl;
                    String bez = element.Attributes.GetNamedItem("Bezeichnung").Value;
                    // An area found only in the user document is added as a new area.
                    if( this.Data.ContainsKey( bez ) ) {
                        sl = this.Data[bez];
                    } else {
                        sl = new SortedDictionary<String,String>();
                    }
                    this.putTexte( sl, element );
                    this.Data[bez] = sl;
                    element = element.NextSibling as XmlElement;
                }
                // The language name comes from the user document when one is given, otherwise from
                // the default document.
                this.sprache = UserLang.DocumentElement.Attributes
                    .GetNamedItem("lang").Value;
            } else {
                this.sprache = DefaultLang.DocumentElement.Attributes
                    .GetNamedItem("lang").Value;
            }
        }

        /// <summary>
        /// Erstellt einen neuen Container für einen Bereich der Sprachressource.
        /// </summary>
        /// <param name="UserLangBereich">
        /// der Bereich in der gewünschten Sprache,
        /// kann null sein.
        /// </param>
        /// <param name="DefaultLangBereich"> 
        /// der Bereich in der Standartsprache,
        /// darf nicht null sein.
        /// </param>
        /// <exception cref="ArgumentException">
        /// der übergebene Bereich ist kein gültiger Bereich.
        /// </exception>
        public PreloadLangRes( XmlElement UserLangBereich, XmlElement DefaultLangBereich ):
            this()
        {
            if( UserLangBereich != null && !UserLangBereich.Name.Equals( "Bereich" ) ) {
                throw new ArgumentException( "Das XmlElement ist kein 'Bereich'.", 
                    "UserLangBereich" );
            }
            if( !DefaultLangBereich.Name.Equals( "Bereich" ) ) {
                throw new ArgumentException( "Das XmlElement ist kein 'Bereich'.", 
                    "DefaultLangBereich" );
            }
            // The area name is taken from the user element if there is one, otherwise from the
            // default element.
            this.strBereich = ( UserLangBereich != null ? UserLangBereich : DefaultLangBereich )
                .Attributes.GetNamedItem( "Bezeichnung" ).Value;
            SortedDictionary<String,String> titems = new SortedDictionary<String,String>();
            // Default texts go in first, so that user texts with the same ID overwrite them.
            this.putTexte( titems, DefaultLangBereich );
            if( UserLangBereich == null ) {
                this.Data[DefaultLangBereich.Attributes.GetNamedItem( "Bezeichnung" ).Value] =
                    titems;
            } else {
                this.putTexte( titems , UserLangBereich );
                this.Data[UserLangBereich.Attributes.GetNamedItem( "Bezeichnung" ).Value] =
                    titems;
            }
        }

        /// <summary>
        /// Liefert eine Sichtbarkeitskonforme Liste der IDs.
        /// </summary>
        /// <param name="Bereich">
        /// der Bereich von der eine Liste angezeigt werden soll.
        /// </param>
        /// <returns>
        /// eine Sichtbarkeitskonforme Liste der IDs.
        /// </returns>
        public List<String> getIDs( String Bereich ) {
            SortedDictionary<String, String> sl;
            // An unknown area gives an empty list, not an exception.
            if( this.Data.ContainsKey( Bereich ) ) {
                sl = this.Data[Bereich];
            } else {
                sl = new SortedDictionary<String,String>();
            }
            return new List<String>( sl.Keys );
        }

        /// <summary>
        /// Lädt einen Text aus den (vorgeladenen) Daten.
        /// </summary>
        /// <param name="ID">
        /// der Index des Textes im Container.
        /// </param>
        /// <returns>
        /// der Text zum Index.
        /// </returns>
        public String getText( String ID ) {
            String rtValue = "";
            try {
                // Erste Bereiche in der Data-Liste finden die den Index enthalten
                foreach( String bereich in this.Data.Keys ) {
                    if( this.Data[bereich].ContainsKey( ID ) ) {
                        return this.getText( ID, bereich );
                    }
                }
            } catch {
                rtValue = "";
            }
            return rtValue;
        }

        /// <summary>
        /// Lädt einen Text aus den (vorgeladenen) Daten.
        /// </summary>
        /// <param name="ID">
        /// der Index des Textes im Container.
        /// </param>
        /// <param name="Bereich">
        /// der Bereich in der sich der Text befindet.
        /// </param>
        /// <returns>
        /// der Text zum Index.
        /// </returns>
        public String getText( String ID, String Bereich ) {
            String rtValue = "";
            try {
                // A missing area or ID gives "", and that result still passes through escape
                // resolution.
                rtValue = this.Data[Bereich][ID].ToString();
            } catch {
                rtValue = "";
            }
            return Languages.removeEscapesequenzen( rtValue );
        }

        /// <summary>
        /// Lädt einen Text aus den (vorgeladenen) Daten.
        /// </summary>
        /// <param name="ID">
        /// der Index des Textes im Container.
        /// </param>
        /// <param name="Variablen">
        /// Variablenreplacements.
        /// </param>
        /// <returns>
        /// der Text zum Index.
        /// </returns>
        public String getText( String ID, Dictionary<String,String> Variablen ) {
            String rtValue = "";
            try {
                // Erste Bereiche in der Data-Liste finden die den Index enthalten
                foreach( String bereich in this.Data.Keys ) {
                    if( this.Data[bereich].ContainsKey( ID ) ) {
                        return this.getText( ID, Variablen, bereich );
                    }
                }
            } catch {
                rtValue = "";
            }
            return rtValue;
        }

        /// <summary>
        /// Lädt einen Text aus den (vorgeladenen) Daten.
        /// </summary>
        /// <param name="ID">
        /// der Index des Textes im Container.
        /// </param>
        /// <param name="Variablen">
        /// Variablenreplacements.
        /// </param>
        /// <param name="Bereich">
        /// der Bereich in der sich der Text befindet.
        /// </param>
        /// <returns>
        /// der Text zum Index.
        /// </returns>
        public String getText( String ID, Dictionary<String, String> Variablen,
            String Bereich ) {
            String rtValue = "";
            try {
                rtValue = this.Data[Bereich][ID].ToString();
                if( Variablen != null ) {
                    // Unknown variables stay in the text as they are. Known variables with a null
                    // value are replaced by "".
                    int[] pos = Languages.findVarPosition( rtValue, 0 );
                    while( pos[0] > -1 ) {
                        String search = Languages.getVarName( rtValue, pos );
                        String ersatz = "";
                        if( Variablen.ContainsKey( search ) ) {
                            ersatz = Variablen[search];
                            if( ersatz == null ) {
                                ersatz = "";
                            }
                            rtValue = Languages.replaceVar( rtValue, pos, ersatz );
                        }
                        // The search resumes after the substituted value, so text inserted from
                        // Variablen is not scanned for further variables.
                        pos = Languages.findVarPosition( rtValue, pos[0]+ersatz.Length+1 );
                    }
                }
            } catch {
                rtValue = "";
            }
            // Escapes are resolved only after substitution, so an escaped marker in the template
            // comes out as a literal '$'. Any failure during substitution gives "".
            return Languages.removeEscapesequenzen( rtValue );
        }

        /// <summary>
        /// Gibt die zu ladenten Kinder eines Bereiches in einen Dictionary aus.
        /// </summary>
        /// <param name="dic">
        /// das Zieldictionary.
        /// </param>
        /// <param name="nodBereich">
        /// der Bereich in dem die Daten liegen.
        /// </param>
        private void putTexte( SortedDictionary<String, String> dic, XmlElement nodBereich ) {  
            for( XmlNode pos = nodBereich.FirstChild;
                pos != null;
                pos = pos.NextSibling ) {
                // Every child needs ID and Wert attributes, or reading .Value throws. When an ID
                // repeats, the last value wins, which is also how the user overlay replaces
                // default texts.
                String id = pos.Attributes.GetNamedItem("ID").Value;
                String v = pos.Attributes.GetNamedItem("Wert").Value;
                dic[id] = v;
            }
        }

        /// <summary>
        /// Setzt den Text in einem vorgeladenen RessourcenBereich.
        /// </summary>
        /// <param name="ID">
        /// die ID des zu ersetzenden Texts.
        /// </param>
        /// <param name="Bereich">
        /// der Bereich in dem sich der Text befindet.
        /// </param>
        /// <param name="Text">
        /// der neue Text, darf null sein: löscht den Text aus dem Container.
        /// </param>
        /// <returns>
        /// der alte Text; "" falls ID nicht gefunden wurde.
        /// </returns>
        public String setText( String ID, String Bereich, String Text ) {
            String rtValue = "";
            try {
                // A null ID removes the whole area, and "" is returned.
                if( ID == null ) {
                    this.Data.Remove( Bereich );
                    return rtValue;
                }
                // The old text is returned with its escapes already resolved.
                rtValue = this.getText( ID, Bereich );
                SortedDictionary<String, String> t;
                if( this.Data.ContainsKey( Bereich ) ) {
                    t = this.Data[Bereich];
                } else {
                    t = new SortedDictionary<String,String>();
                }
                // A null Text removes only this ID. A missing area is created.
                if( Text == null ) {
                    t.Remove( ID );
                } else {
                    t[ID] = Text;
                }
                this.Data[Bereich] = t;
            } catch {
                rtValue = "";
            }
            return rtValue;
        }

        /// <!-- ChangeDoc-->
        /// <!--Property-Definitions-->
        /// Liefert die Liste der vorgeladenen Bereiche.
        /// <returns>
        /// die Liste der vorgeladenen Bereiche.
        /// </returns>
        public List<String> Bereiche {
            get {
                // Returns a copy in sorted key order.
                return new List<String>( this.Data.Keys );
            }
        }

        /// <!-- ChangeDoc-->
        /// <!--Property-Definitions-->
        /// Liefert die aktuelle Sprache.
        /// <returns>
        /// die aktuelle Sprache.
        /// </returns>
        public String Sprache {
            get {
                return this.sprache;
            }
        }
    }

}
