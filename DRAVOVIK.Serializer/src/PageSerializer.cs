/*
 * Writes a page as XML. createPage builds a document whose Seite root carries schema and version
 * attributes, creates this serializer with a Panel element, and lets the panel serialize itself
 * into it. The constructor adds Attribs and Scripts sections to the root; the three-argument
 * addAttribut overloads fill Attribs and addScript fills Scripts. Image lists reach addILHandler,
 * which writes each distinct list once into an ImageLists section and returns its ID. Save writes
 * the finished document, and its file-path form also writes the matching XSD, taken from an
 * embedded resource, into the same folder.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Collections;
using DRAVOVIK.Serializer.Support;
using System.Runtime.Serialization.Formatters.Binary;


namespace DRAVOVIK.Serializer
{
	/// <included/>
	/// <remarks>
	/// Ersetzt den XmlNodeWriter, der XmlNodeReader wird von der PageSerializerklasse nach wie vor benutzt.
	/// Bei Weiterentwicklung bitte auch die HiddenPageSerializer-Klasse anpassen.
	/// </remarks>
    public class PageSerializer:CtrlSerializer
    {
        #region Attribute

        /// <summary>
        /// Seite root shared with the base serializer; the Attribs, Scripts and ImageLists sections
        /// are direct children of it.
        /// </summary>
        XmlNode nodRoot;
        XmlNode nodAttribs;
        XmlNode nodScripts;
        /// <summary>
        /// Created only when the first image list arrives, so a page without image lists has no
        /// ImageLists element.
        /// </summary>
        XmlNode nodImageLists;

        // nur Version zwei und weiter
        ListDictionary ImageLists;
        
        #endregion

        #region statischer Initialisierer


        /// <summary>
        /// The base is given the root, the panel and the element name; this constructor then
        /// installs the image list callback and appends Attribs and Scripts to the root after
        /// whatever the base has already added.
        /// </summary>
        private PageSerializer(XmlNode Root, ISerializableCtrl Panel, string NodeName):base(Root,Panel,NodeName)
        {
            // The callback is set here, before createPage calls Panel.Serialize, so any image list
            // written during that call can use it.
            addImageList = new Serializer.addIL(addILHandler);
            nodRoot = Root;
            nodAttribs = doc.CreateElement("Attribs");
            nodRoot.AppendChild(nodAttribs);
            nodScripts = doc.CreateElement("Scripts");
            nodRoot.AppendChild(nodScripts);
        }

        #endregion

        #region weitere Attribute hinzufügen

			/// <summary>
			/// With AttribSeite true the value goes into the page-wide Attribs section; false falls
			/// back to the two-argument overload for this serializer's own element. Returns true
			/// when an attribute was created, and every overload below follows the same pattern.
			/// </summary>
			public virtual bool addAttribut(string Name, bool Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,byte Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,char Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}
    
			public virtual bool addAttribut(string Name,decimal Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,Double Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,short Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,int Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,long Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,sbyte Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,float Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,string Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,ushort Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,uint Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}

			public virtual bool addAttribut(string Name,ulong Wert,bool AttribSeite)
			{
                if(AttribSeite)
                {
				    return !(null == createAttribut(nodAttribs,Name,Wert));
                }
                else
                {
                    return this.addAttribut(Name,Wert);
                }
			}
            #endregion

        #region private Methoden

        /// <summary>
        /// Returns the ID under which an image list is stored. It returns null for Seite_V1 pages,
        /// when the callback field is not set, or when any step throws.
        /// </summary>
        private string addILHandler(ImageList Wert)
        {
            string ret = null;
            if(this.VersionsNr > Versionen.Seite_V1 && addImageList != null)
            {
                try
                {
                    // The lookup and the ImageLists element are created on first use, and the
                    // element is inserted into the root directly before this serializer's element.
                    if(ImageLists == null)
                    {
                        ImageLists = new ListDictionary();
                        nodImageLists = doc.CreateElement("ImageLists");
                        nodRoot.InsertBefore(nodImageLists,nodElement);
                    }
                    // When the same list is passed again, the stored ID is returned, so each list
                    // is written only once.
                    if(ImageLists.Contains(Wert))
                    {
                        return ImageLists[Wert].ToString();
                    }
                    else
                    {
                        XmlNode nod = doc.CreateElement("IL");
                        MemoryStream ms = new MemoryStream();
                        BinaryFormatter bf = new BinaryFormatter();
                        // The image stream is serialized with BinaryFormatter, and the resulting
                        // bytes are written as the images value on the new IL element through
                        // createAttribut.
                        bf.Serialize(ms,Wert.ImageStream);
                        ms.Flush();
                        createAttribut(nod,"Attrib","images",ms.ToArray());
                        ms.Close();
                        // The ID joins the hash code, the text il and the current tick count; for
                        // hash 4711 at tick 1000 it would be 4711il1000.
                        ret = Wert.GetHashCode().ToString() + "il" + System.DateTime.Now.Ticks;
                        XmlAttribute att1 = doc.CreateAttribute("ID");
                        att1.Value = ret;
                        nod.Attributes.Append(att1);
                        nodImageLists.AppendChild(nod);
                        // The entry is recorded only after the element is appended, so a failure
                        // earlier leaves no entry and a later call for the same list tries again.
                        ImageLists.Add(Wert, ret);
                    }
                }
                catch(Exception)
                {
                    ret = null;
                }
            }
            return ret;
        }

        #endregion


        #region statische Methoden

            /// <summary>
            /// Uses Seite_V3 when no version is given.
            /// </summary>
            public static PageSerializer createPage(ISerializableCtrl Panel)
            {
                return createPage(Panel,Versionen.Seite_V3);
            }

            public static PageSerializer createPage(ISerializableCtrl Panel,Versionen Version)
            {
                try
                {
                    // ERzeuge XML-Dokument
                    XmlDocument doc = new XmlDocument();

                    // erzeuge XML-Deklaration
                    XmlDeclaration xmldecl;
                    // The declaration gives version 1.0, the UTF-8 body name as encoding and
                    // standalone no.
                    xmldecl = doc.CreateXmlDeclaration("1.0",System.Text.Encoding.UTF8.BodyName, "no");

                    // XML-Deklaration anhängen
                    doc.AppendChild(xmldecl);

                    // erzeuge Wurzelelement seite
                    XmlElement nodRoot=doc.CreateElement("Seite");

                    //Namensraum für Schema anlegen
                    string uri_xsi = "http://www.w3.org/2001/XMLSchema-instance";
                    // Attributes created in the reserved xmlns namespace URI become namespace
                    // declarations, so the next lines yield xmlns:xsd bound to the schema-instance
                    // namespace.
                    string uri_xmlns = "http://www.w3.org/2000/xmlns/";

                    //neues Attribut anlegen
                    XmlAttribute xsi_attr = doc.CreateAttribute("xmlns","xsd",uri_xmlns);
                    xsi_attr.Value = uri_xsi;
                    nodRoot.SetAttributeNode(xsi_attr);
                    // The schema location names the XSD after the version: Seite_V3 gives
                    // Seite_V3.xsd, the same file name saveXmlSchema writes.
                    xsi_attr = doc.CreateAttribute("xsd","noNamespaceSchemaLocation",uri_xsi);
                    xsi_attr.Value = Version.ToString() + ".xsd";
                    nodRoot.SetAttributeNode(xsi_attr);


                    // erzeuge Versionsattribut
                    XmlAttribute att1 = doc.CreateAttribute("Version");
                    // The version is stored as the enum member name, not as its number.
                    att1.Value = Version.ToString();
                    nodRoot.Attributes.Append(att1);

                    // hänge node in das Dokument
                    doc.AppendChild(nodRoot);
                    // The serializer is built on the finished root and the panel then writes
                    // itself into it; any exception in either step makes createPage return null
                    // instead of throwing.
                    PageSerializer nodWriter = new PageSerializer(nodRoot,Panel,"Panel");
                    Panel.Serialize(nodWriter);

                    return nodWriter;
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// Returns a new stream for the embedded resource named after the version;
            /// GetManifestResourceStream returns null when no such resource exists.
            /// </summary>
            public static Stream getXmlSchema(Versionen Version)
            {
                return typeof(PageSerializer).Assembly.GetManifestResourceStream("DRAVOVIK.Serializer.Schemata." + Version.ToString() + ".xsd");
            }
        #endregion

        #region weitere Methoden
            /// <summary>
            /// Writes the document and returns true; any exception gives false. The TextWriter
            /// overload below behaves the same way.
            /// </summary>
            public bool Save(Stream outStream)
            {
                try
                {
                    doc.Save(outStream);
                    return true;
                }
                catch
                {}
                return false;
            }

            public bool Save(TextWriter writer)
            {
                try
                {
                    doc.Save(writer);
                    return true;
                }
                catch
                {}
                return false;
            }

            /// <summary>
            /// Returns true only if both the document and its schema are written. The XSD goes into
            /// the same directory: for a bare name like page.xml, GetDirectoryName gives an empty
            /// string, so the schema lands in the current directory as Seite_V3.xsd.
            /// </summary>
            public bool Save(string FileName)
            {
                try
                {
                    doc.Save(FileName);
                    return saveXmlSchema(Path.GetDirectoryName(FileName),this.VersionsNr);
                }
                catch
                {}
                return false;
            }

            /// <summary>
            /// Each call adds one Script element under Scripts; ScriptSerializer removes the start
            /// command from the list passed in.
            /// </summary>
            public virtual bool addScript(string ScriptName,ArrayList SerializableCommands)
            {
                ScriptSerializer sc = new ScriptSerializer(ScriptName,nodScripts,SerializableCommands);
                return sc.SerializeScript();
            }

            /// <summary>
            /// Copies the embedded XSD for the version into Pfad, overwriting an existing file of
            /// that name; a missing resource or a write error returns false.
            /// </summary>
            public static bool saveXmlSchema(string Pfad, Versionen Version)
            {
                bool ret = true;
                try
                {
                    string strFileName = Path.Combine(Pfad, Version.ToString())+ ".xsd";
                    XmlDocument doc = new XmlDocument();
                    doc.Load(getXmlSchema(Version));
                    doc.Save(strFileName);
                }
                catch
                {ret = false;}
                return ret;
            }
        #endregion
        
        #region Properties

            /// <summary>
            /// Each get opens a new resource stream for this page's version, which the caller has
            /// to close.
            /// </summary>
            public Stream XmlSchema
            {
                get
                {
                    return getXmlSchema(this.VersionsNr);
                }
            }
        #endregion
    }
}
