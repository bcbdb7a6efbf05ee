/*
 * Reads a page document back in. The private constructor locates the root element's Panel, Attribs
 * and Scripts children once. Every typed get method then reads the named value from the Attribs
 * element through the matching to-conversion inherited from Deserializer. Instances come only from
 * the static open overloads, which load an XmlDocument from a stream, text reader, file path,
 * XmlReader or an encoded attribute of another deserializer and pass its document element to the
 * constructor. The optional handler goes to the base constructor as given, and this class creates
 * no element of its own: createElement reports none and Element is null.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Specialized;
using DRAVOVIK.Serializer.Support;


namespace DRAVOVIK.Serializer
{

	/// <remarks>
	/// Ersetzt den XmlNodeReader
	/// </remarks>
    public class AttributDeserializer : Deserializer
    {
        XmlNode nodRoot;
        XmlNode nodPanel;
        /// <summary>
        /// Section that every get method, existsAttribut and knownAttributes read from; it stays
        /// null when the root has no Attribs child, and those calls then receive null as their
        /// node.
        /// </summary>
        XmlNode nodAttribs;
        XmlNode nodScripts;

        #region Statischer Initialisierer

            /// <summary>
            /// Handler-less constructor; it chains to the two-argument form so the section lookup
            /// runs in one place only.
            /// </summary>
            private AttributDeserializer(XmlNode nodDoc):this(nodDoc,null)
            {}

            private AttributDeserializer(XmlNode nodDoc, ITSTESerializableCreatedHandler Handler):base(nodDoc,Handler)
            {
                this.nodRoot = nodDoc;
                // Only direct children are scanned, and non-element nodes such as comments or
                // whitespace are skipped. If a name occurs twice, the later element overwrites the
                // earlier one, so with two Attribs children the second is used.
                foreach(XmlNode nod in nodRoot.ChildNodes)
                {
                    if(nod.NodeType.Equals(System.Xml.XmlNodeType.Element))
                    {
                        // Names are compared with string.Equals, which is ordinal and
                        // case-sensitive, so an element called attribs is not picked up.
                        if(nod.Name.Equals("Panel"))
                        {
                            this.nodPanel = nod;
                        }
                        else if(nod.Name.Equals("Attribs"))
                        {
                            this.nodAttribs = nod;
                        }
                        else if(nod.Name.Equals("Scripts"))
                        {
                            this.nodScripts = nod;
                        }
                    }
                }
            }
    
        #endregion


        #region reguläre Methoden

            /// <summary>
            /// Always returns ObjektTypen.none for any name.
            /// </summary>
            protected override DRAVOVIK.Serializer.Support.ObjektTypen createElement(string Name)
            {
                return DRAVOVIK.Serializer.Support.ObjektTypen.none;
            }
            
            /// <summary>
            /// Looks the name up in the Attribs section only; values stored elsewhere in the
            /// document are not found here.
            /// </summary>
            public override bool existsAttribut(string Name)
            {
                return existsAttrib(nodAttribs,Name);
            }

            /// <summary>
            /// Each typed getter from here on delegates to the inherited conversion of the same
            /// type, always with the Attribs section as node, so the result for a missing or
            /// malformed value is whatever that base conversion returns.
            /// </summary>
            public bool getBool(string Name)
            {
                return toBool(nodAttribs,Name);
            }

            public Brush getBrush(string Name)
            {
                return toBrush(nodAttribs,Name);
            }

            public byte getByte(string Name)
            {
                return toByte(nodAttribs,Name);
            }

            public byte[] getByteArray(string Name)
            {
                return toByteArray(nodAttribs,Name);
            }

            public char getChar(string Name)
            {
                return toChar(nodAttribs,Name);
            }


            public Color getColor(string Name)
            {
                return toColor(nodAttribs,Name);
            }

            public ContentAlignment getContentAlignment(string Name)
            {
                return toContentAlignment(nodAttribs,Name);
            }

            public DashStyle getDashStyle(string Name)
            {
                return toDashStyle(nodAttribs,Name);
            }

            public DashCap getDashCap(string Name)
            {
                return toDashCap(nodAttribs,Name);
            }
            
            public decimal getDecimal(string Name)
            {
                return toDecimal(nodAttribs,Name);
            }

            public double getDouble(string Name)
            {
                return toDouble(nodAttribs,Name);
            }

            public float getFloat(string Name)
            {
                return toFloat(nodAttribs,Name);
            }

            public Font getFont(string Name)
            {
                return toFont(nodAttribs,Name);
            }

            public HatchBrush getHatchBrush(string Name)
            {
                return toHatchBrush(nodAttribs,Name);
            }

            /// <summary>
            /// The method name is spelled getITSTESerializabel and callers must use it as written,
            /// while the conversion it calls is toITSTESerializable.
            /// </summary>
            public ITSTESerializable getITSTESerializabel(string Name)
            {
                return toITSTESerializable(nodAttribs,Name);
            }

            public Icon getIcon(string Name)
            {
                return toIcon(nodAttribs,Name);
            }

            public Image getImage(string Name)
            {
                return toImage(nodAttribs,Name);
            }

            public int getInt(string Name)
            {
                return toInt(nodAttribs,Name);
            }

            public LinearGradientBrush getLinearGradientBrush(string Name)
            {
                return toLinearGradientBrush(nodAttribs,Name);
            }
            
            public long getLong(string Name)
            {
                return toLong(nodAttribs,Name);
            }

            public PathGradientBrush getPathGradientBrush(string Name)
            {
                return toPathGradientBrush(nodAttribs,Name);
            }

            public Pen getPen(string Name)
            {
                return toPen(nodAttribs,Name);
            }

            public Point getPoint(string Name)
            {
                return toPoint(nodAttribs,Name);
            }

            public Point[] getPointArray(string Name)
            {
                return toPointArray(nodAttribs,Name);
            }

            public PointF getPointF(string Name)
            {
                return toPointF(nodAttribs,Name);
            }

            public Rectangle getRectangle(string Name)
            {
                return toRectangle(nodAttribs,Name);
            }
            
            public RectangleF getRectangleF(string Name)
            {
                return toRectangleF(nodAttribs,Name);
            }

            public sbyte getSByte(string Name)
            {
                return toSByte(nodAttribs,Name);
            }

            public short getShort(string Name)
            {
                return toShort(nodAttribs,Name);
            }

            public Size getSize(string Name)
            {
                return toSize(nodAttribs,Name);
            }

            public SolidBrush getSolidBrush(string Name)
            {
                return toSolidBrush(nodAttribs,Name);
            }

            /// <summary>
            /// Unlike the other getters, this one never returns null: when toString yields null the
            /// result is the empty string, so an absent attribute and an empty one look the same
            /// unless existsAttribut is asked first.
            /// </summary>
            public string getString(string Name)
            {
                string s = toString(nodAttribs,Name);
                if(s == null) return "";
                return s;
            }

            public string[] getStringArray(string Name)
            {
                return toStringArray(nodAttribs,Name);
            }

            public StringCollection getStringCollection(string Name)
            {
                return toStringCollection(nodAttribs,Name);
            }

            public TextureBrush getTextureBrush(string Name)
            {
                return toTextureBrush(nodAttribs,Name);
            }

            public uint getUInt(string Name)
            {
                return toUInt(nodAttribs,Name);
            }

            public ulong getULong(string Name)
            {
                return toULong(nodAttribs,Name);
            }

            public ushort getUShort(string Name)
            {
                return toUShort(nodAttribs,Name);
            }


        #endregion


        #region Statische Methoden

            /// <summary>
            /// The handler-less overloads forward a null handler to the matching overload that
            /// takes one.
            /// </summary>
            public static AttributDeserializer open(Stream xmlStream)
            {
                return open(xmlStream,null);
            }

            public static AttributDeserializer open(TextReader textReader)
            {
                return open(textReader,null);
            }

            public static AttributDeserializer open(string xmlDateiPfadName)
            {
                return open(xmlDateiPfadName,null);
            }

            public static AttributDeserializer open(XmlReader xmlReader)
            {
                return open(xmlReader,null);
            }

            /// <summary>
            /// Routes through the XmlReaderSettings overload with null settings, so the stream is
            /// read by XmlReader.Create with its default settings.
            /// </summary>
            public static AttributDeserializer open(Stream xmlStream, ITSTESerializableCreatedHandler Handler)
            {
                return open(xmlStream,null,Handler);
            }

            /// <summary>
            /// Loads the whole text into an XmlDocument with XmlResolver set to null, so external
            /// references such as DTDs are not fetched during Load; the document element becomes
            /// the reader's root.
            /// </summary>
            public static AttributDeserializer open(TextReader textReader, ITSTESerializableCreatedHandler Handler)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(textReader);
                return new AttributDeserializer(doc.DocumentElement,Handler);
            }

            /// <summary>
            /// File paths also go through XmlReader.Create with default settings; that overload
            /// disposes the reader once the document is loaded.
            /// </summary>
            public static AttributDeserializer open(string xmlDateiPfadName, ITSTESerializableCreatedHandler Handler)
            {
                return open(xmlDateiPfadName,null,Handler);
            }

            /// <summary>
            /// The Stream and file-path overloads end here, the TextReader overload loads its own
            /// document; in both cases the whole document is in memory before the constructor runs.
            /// </summary>
            public static AttributDeserializer open(XmlReader xmlReader, ITSTESerializableCreatedHandler Handler)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlReader);
                return new AttributDeserializer(doc.DocumentElement,Handler);
            }
    
            /// <summary>
            /// Opens a document that another deserializer stores as a single encoded attribute
            /// value. Returns null when the deserializer or name is null, the name is empty, the
            /// attribute does not exist, or any step throws; exceptions are only written to the
            /// console.
            /// </summary>
            public static AttributDeserializer open(Deserializer deserializer, string Attribut, ITSTESerializableCreatedHandler Handler)
            {
                try
                {
	                if(deserializer != null && Attribut != null && !Attribut.Equals("") && deserializer.existsAttribut(Attribut))
	                {
		                XmlNode nod = null;
                		
		                // The value is read from the first element child of the other
		                // deserializer's data node when there is one, otherwise from that
		                // deserializer's own attributes.
		                foreach(XmlNode nodkey in deserializer.nodData.ChildNodes)
		                {
			                if(nodkey.NodeType.Equals(System.Xml.XmlNodeType.Element))
			                {
				                nod = nodkey;
				                break;
			                }
		                }
		                string xml = null;
		                if(nod != null)
		                {
			                // The stored text passes through Base64.decode and then
			                // Base64.StringToByteArray before parsing, so both helpers must match
			                // the way the attribute was written.
			                xml = Base64.decode(deserializer.toString(nod,Attribut));
		                }
		                else
		                {
			                xml = Base64.decode(deserializer.toString(Attribut));
		                }
    		            
		                XmlDocument doc = new XmlDocument();
		                // External resolution is switched off here as well before the bytes are
		                // parsed.
		                doc.XmlResolver = null;
		                MemoryStream ms = new MemoryStream(Base64.StringToByteArray(xml));
		                doc.Load(ms);
    		            
                        return new AttributDeserializer(doc.DocumentElement,Handler);
	                }
                }
                catch(Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                return null;
            }

            /// <summary>
            /// XmlReader.Create accepts null settings and then uses its defaults.
            /// </summary>
            public static AttributDeserializer open(Stream xmlStream, XmlReaderSettings xmlReaderSettings, ITSTESerializableCreatedHandler Handler)
            {
                return open(XmlReader.Create(xmlStream,xmlReaderSettings),Handler);
            }

            public static AttributDeserializer open(string xmlDateiPfadName, XmlReaderSettings xmlReaderSettings, ITSTESerializableCreatedHandler Handler)
            {
                // The using block disposes the reader after the document has been loaded; the
                // returned object keeps only the loaded nodes.
                using(XmlReader xmlReader = XmlReader.Create(xmlDateiPfadName,xmlReaderSettings))
                {
                    return open(xmlReader,Handler);
                }
            }

        #endregion


        #region Properties

            /// <summary>
            /// Always null.
            /// </summary>
            protected override ITSTESerializable Element
            {
                get { return null; }
            }

	        /// <summary>
	        /// Names of the values held in the Attribs section, as reported by the inherited
	        /// knowAttribs.
	        /// </summary>
	        public override string[] knownAttributes
	        {
		        get { return knowAttribs(nodAttribs); }
	        }

        #endregion
    }
}
