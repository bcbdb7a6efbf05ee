using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace DRAVOVIK.ML
{
    /// <summary>
    /// XML-Verwaltungsklasse.
    /// </summary>
    class XML
    {
        /// <summary>
        /// Speichert den Pfad auf Embedded Resources.
        /// </summary>
        private String[] resourceNames =
            Assembly.GetExecutingAssembly().GetManifestResourceNames();

        /// <summary>
        /// Speichert die CreateXML-Einstellungen für die Sprachdateien
        /// </summary>
        private static XmlReaderSettings xrsLang = createXMLSettings( Languages.MLLangXSDRes );

        /// <summary>
        /// erzeugt die XMLReader-Settings für ein gegebenes Schema.
        /// </summary>
        /// <param name="XSDResPfad">
        /// Die XSD-Ressource.
        /// </param>
        /// <returns> 
        /// die Instanz der XMLReader-Settings für die XSD-Datei.
        /// </returns>
        /// <exception cref="XmlException">
        /// falscher Datentyp.
        /// </exception>
        private static XmlReaderSettings createXMLSettings( String XSDResPfad ) {
            // The name must match an embedded resource in the assembly of Languages exactly. If it
            // does not, mem is null and reading the schema fails.
            Stream mem = typeof( Languages ).Assembly.GetManifestResourceStream(
                XSDResPfad );
            // Without a validation handler, errors in the schema itself throw here instead of
            // being reported.
            XmlSchema sch = XmlSchema.Read( mem, null );
            mem.Flush();
            mem.Close();
            XmlReaderSettings rtValue = new XmlReaderSettings();
            rtValue.Schemas.Add( sch );
            // Without a ValidationEventHandler, any schema violation throws while the document is
            // being loaded.
            rtValue.ValidationType = ValidationType.Schema;
            return rtValue;
        }
        
        /// <summary>
        /// Öffnet ein Xml-Document.
        /// </summary>
        /// <param name="Data">
        /// der Eingabestarem.
        /// </param>
        /// <param name="settings">
        /// des zu verwendende Schema-Settings-Objekt.
        /// </param>
        /// <returns>
        /// ein Document.
        /// </returns>
        /// <exception cref="XmlException">
        /// falsche Datentypen in der Eingabedatei.
        /// </exception>
        private static XmlDocument openDoc( Stream Data, XmlReaderSettings settings ) {
            XmlReader xr = XmlReader.Create( Data, settings );
            XmlDocument rtValue = new XmlDocument();
            // Loading reads through the validating reader, so an invalid document throws before it
            // can be returned.
            rtValue.Load( xr );
            xr.Close();
            return rtValue;
        }

        /// <summary>
        /// Öffnet ein Index-Dokument.
        /// </summary>
        /// <param name="Data">
        /// der Eingabestarem.
        /// </param>  
        /// <returns> 
        /// ein Document.
        /// </returns>
        /// <exception cref="XmlException">
        /// falsche Datentypen in der Eingabedatei.
        /// </exception>
        internal static XmlDocument openIndex( Stream Data ) {
            // The index settings are built anew on every call. The language settings are built
            // once and kept in the static xrsLang.
            return openDoc( Data, createXMLSettings( Languages.MLIndexXSDRes ) );
        }

        /// <summary>
        /// Öffnet ein Sprach-Dokument.
        /// </summary>
        /// <param name="Data">
        /// der Eingabestarem
        /// </param>
        /// <returns>
        /// ein Document
        /// </returns>
        /// <exception cref="XmlException">
        /// falsche Datentypen in der Eingabedatei
        /// </exception>
        internal static XmlDocument openLanguage( Stream Data ) {
            return openDoc( Data, XML.xrsLang );
        }
    }
}
