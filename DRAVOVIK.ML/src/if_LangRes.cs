using System;
using System.Collections.Generic;

namespace DRAVOVIK.ML
{
    /// <summary>
    /// Interface-Decleration für bezogene Texte.
    /// </summary>
    public interface if_LangRes
    {
        /// <!--Function-Definitions-->
        /// <summary>
        /// Liefert eine Sichtbarkeitskonforme Liste der IDs eines Bereiches.
        /// </summary>
        /// <param name="Bereich">
        /// der Bereich von der eine Liste angezeigt werden soll
        /// </param>
        /// <returns> 
        /// eine Sichtbarkeitskonforme Liste der IDs
        /// </returns>
        List<String> getIDs( String Bereich );

        /// <summary>
        /// Lädt einen Text aus den (vorgeladenen) Daten.
        /// </summary>
        /// <param name="ID">
        /// der Index des Textes im Container
        /// </param>
        /// <returns>
        /// der Text zum Index
        /// </returns>
        /// <exception cref="XmlException">
        /// falscher Datentyp bei einer Variable.
        /// </exception>
        String getText( String ID );

        /// <summary>
        /// Lädt einen Text aus den (vorgeladenen) Daten.
        /// </summary>
        /// <param name="ID">
        /// der Index des Textes im Container
        /// </param>
        /// <param name="Bereich">
        /// der Bereich in der sich der Text befindet
        /// </param>
        /// <returns>
        /// der Text zum Index
        /// </returns>
        /// <exception cref="XmlException">
        /// falscher Datentyp bei einer Variable.
        /// </exception>
        String getText( String ID, String Bereich );

        /// <summary>
        /// Lädt einen Text aus den (vorgeladenen) Daten.
        /// </summary>
        /// <param name="ID">
        /// der Index des Textes im Container
        /// </param>
        /// <param name="Variablen">
        /// Variablenreplacements.
        /// </param>
        /// <returns>
        /// der Text zum Index
        /// </returns>
        /// <exception cref="XmlException">
        /// falscher Datentyp.
        /// </exception>
        String getText( String ID, Dictionary<String,String> Variablen );

        /// <summary>
        /// Lädt einen Text aus den (vorgeladenen) Daten.
        /// </summary>
        /// <param name="ID">
        /// der Index des Textes im Container
        /// </param>
        /// <param name="Variablen">
        /// Variablenreplacements.
        /// </param>
        /// <param name="Bereich"> 
        /// der Bereich in der sich der Text befindet.
        /// </param>
        /// <returns>
        /// der Text zum Index
        /// </returns>
        /// <exception cref="XmlException">
        /// falscher Datentyp bei einer Variable.
        /// </exception>
        String getText( String ID, Dictionary<String, String> Variablen, String Bereich );

        /// <summary>
        /// Setzt den Text in einem vorgeladenen RessourcenBereich
        /// </summary>
        /// <param name="ID"> 
        /// die ID des zu ersetzenden Texts
        /// </param>
        /// <param name="Bereich">
        /// der Bereich in dem sich der Text befindet
        /// </param>
        /// <param name="Text">
        /// der neue Text, darf null sein: löscht den Text aus dem Container
        /// </param>
        /// <returns>
        /// der alte Text; "" falls ID nicht gefunden wurde 
        /// </returns>
        String setText( String ID, String Bereich, String Text );

        /// <!-- ChangeDoc-->
        /// <!--Property-Definitions-->
        /// Liefert die Liste der vorgeladenen Bereiche
        /// <returns>
        /// die Liste der vorgeladenen Bereiche
        /// </returns>
        List<String> Bereiche {
            // The names of the preloaded areas. PreloadLangRes returns a new sorted list on each
            // call.
            get;
        }

        /// <!-- ChangeDoc-->
        /// <!--Property-Definitions-->
        /// Liefert die aktuelle Sprache.
        /// <returns>
        /// die aktuelle Sprache
        /// </returns>
        String Sprache {
            // The language of the user document when one was given, otherwise that of the default
            // document.
            get;
        }
    }
}
