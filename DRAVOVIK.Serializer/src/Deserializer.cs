/*
 * Rebuilds objects from an XML tree in which each stored value is a child element, named Attrib by
 * default, whose Bez attribute holds the key and whose Wert attribute holds the text. A subclass
 * chooses in createElement which object to build. Deserialize then hands this instance to that
 * object, which pulls its values back through the typed to* readers. Every reader goes through
 * toString, which uses readAttribute to gather one parent's key-value children into a dictionary
 * cached for the last parent and element name. The readers then convert that text, mostly falling
 * back to 0, NaN or null instead of throwing. Nested objects are stored as whole XML documents
 * passed through Base64.decode, and toITSTESerializable rebuilds them with a deserializer chosen
 * from the root's Typ attribute, handing on the same creation handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using DRAVOVIK.Serializer.StringConverter;
using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Serializer {
    /// <summary>
    /// One instance serves one node. The constructor fixes nodData, the class name and the file
    /// version, and the readers without a Parent argument then read from nodData's Attrib children.
    /// All readers share a single cache, so reading from a different parent or element name
    /// replaces what an earlier read left there.
    /// </summary>
    public abstract class Deserializer {
        /// <summary>
        /// Looks up an ImageList by the name given. In this class it is only handed on to a nested
        /// CtrlDeserializer.
        /// </summary>
        public delegate ImageList getIL(string ilSerializerName);
        /// <summary>
        /// This class never assigns it, so it stays null unless a subclass or other code in the
        /// assembly sets it.
        /// </summary>
        protected internal getIL getImagelist;

        /// <summary>
        /// Cache built by readAttribute: key from Bez, value from Wert, for the children named
        /// strNodeNameReadAttribute under nodParendReadAttribute. It is null until the first reader
        /// runs, and it is replaced rather than cleared when the parent or name changes.
        /// </summary>
        private StringDictionary sdAttribute;
        private XmlNode nodParendReadAttribute;
        private string strNodeNameReadAttribute;

        /// <summary>
        /// Taken from nodData's Class attribute. It stays null when that attribute is missing and
        /// is then passed as null to createElement.
        /// </summary>
        protected string ElementName;
        /// <summary>
        /// The node whose Attrib children the overloads without a Parent read.
        /// </summary>
        protected internal XmlNode nodData;

        /// <summary>
        /// Stays Seite_V3 unless the owning document's root element carries a Version attribute. A
        /// nested document read by toITSTESerializable becomes the new deserializer's data, so its
        /// version comes from its own root and is not inherited.
        /// </summary>
        protected Versionen VersionsNr = Versionen.Seite_V3;

        /// <summary>
        /// Kept beside the event so that toITSTESerializable can pass the same handler to each
        /// nested deserializer through registeredITSTESerializableCreatedHandler.
        /// </summary>
        private ITSTESerializableCreatedHandler iTALNEDOREserializablecreatedhandler;
        /// <summary>
        /// Returns the kind of object the subclass created for the given class name, or
        /// ObjektTypen.none when it built nothing. Deserialize relies on Element being set whenever
        /// the result is not none.
        /// </summary>
        protected abstract ObjektTypen createElement(string Name);
        public abstract bool existsAttribut(string Name);
        /// <summary>
        /// Private, so the only subscriber is the handler given to the constructor.
        /// </summary>
        private event ITSTESerializableCreatedHandler ITSTESerializableCreatedEvent;

        protected internal Deserializer(XmlNode Data)
            : this(Data, null) { }

        /// <summary>
        /// Data must be non-null and must belong to a document with a root element, because both
        /// the Class lookup and the Version lookup go through it. A Version value that names no
        /// Versionen member makes the case-sensitive Enum.Parse throw out of the constructor.
        /// </summary>
        protected internal Deserializer(XmlNode Data, ITSTESerializableCreatedHandler Handler) {
            if (Handler != null)
                this.ITSTESerializableCreatedEvent += Handler;
            this.iTALNEDOREserializablecreatedhandler = Handler;

            this.nodData = Data;
            if (nodData.Attributes.GetNamedItem("Class") != null) ElementName = nodData.Attributes.GetNamedItem("Class").Value;

            // The version sits on the document root, not on Data, so every node of one document
            // shares it.
            if (nodData.OwnerDocument.DocumentElement.Attributes.GetNamedItem("Version") != null)
                VersionsNr = (Versionen)Enum.Parse(typeof(Versionen), nodData.OwnerDocument.DocumentElement.Attributes.GetNamedItem("Version").Value);
        }

        /// <summary>
        /// Returns false without building anything or firing the event when createElement yields
        /// none. Otherwise the element reads its own values back through this instance. The created
        /// event fires afterward whether that read returned true or false, so subscribers see the
        /// object already filled.
        /// </summary>
        protected bool Deserialize() {
            bool ret = false;
            ObjektTypen ot = createElement(ElementName);
            if (!ot.Equals(ObjektTypen.none)) {
                ret = Element.Deserialize(this);
                fireITSTESerializableCreated(this, Element, ot);
            }
            return ret;
        }

        /// <summary>
        /// The object produced by the last createElement call. Deserialize and toITSTESerializable
        /// read it right after creation.
        /// </summary>
        protected abstract ITSTESerializable Element { get; }


        /// <summary>
        /// Prüft ob das Attribut "Name" im Knoten "Attrib" existiert.
        /// </summary>
        /// <param name="Name">Bezeichnung des zu prüfenden Attributs</param>
        /// <returns> <c>true</c> existiert, <c>false</c> existiert nicht</returns>
        protected internal bool existsAttrib(string Name) {
            return existsAttrib(nodData, "Attrib", Name);
        }

        /// <summary>
        /// Prüft ob das Attribut "Name" im Knoten "NodeName" existiert.
        /// </summary>
        /// <param name="NodeName">Bezeichnung des zu prüfenden 'Knoten'</param>
        /// <param name="Name">Bezeichnung des zu prüfenden Attributs</param>
        /// <returns> <c>true</c> existiert, <c>false</c> existiert nicht</returns>
        protected internal bool existsAttrib(string NodeName, string Name) {
            return existsAttrib(nodData, NodeName, Name);
        }

        /// <summary>
        /// Prüft ob das Attribut "Name" im Knoten "Attrib" existiert.
        /// </summary>
        /// <param name="Parent">Der XmlNode, aus dem das Attribut gelesen werden soll.</param>
        /// <param name="Name">Bezeichnung des zu prüfenden Attributs.</param>
        /// <returns> <c>true</c> existiert, <c>false</c> existiert nicht</returns>
        protected internal bool existsAttrib(XmlNode Parent, string Name) {
            return existsAttrib(Parent, "Attrib", Name);
        }

        /// <summary>
        /// Prüft ob das Attribut "Name" im Knoten "NodeName" existiert.
        /// </summary>
        /// <param name="Parent">Der XmlNode, aus dem der Knoten "NodeName" gelesen werden soll.</param>
        /// <param name="NodeName">Bezeichnung des zu prüfenden 'Knoten'</param>
        /// <param name="Name">Bezeichnung des zu prüfenden Attributs</param>
        /// <returns> <c>true</c> existiert, <c>false</c> existiert nicht</returns>
        protected internal bool existsAttrib(XmlNode Parent, string NodeName, string Name) {
            // Parent must not be null, because readAttribute calls Parent.Equals before any check.
            // The match ignores case, since StringDictionary stores keys in lowercase. A child
            // counts only when it carries both Bez and Wert.
            readAttribute(Parent, NodeName);
            return sdAttribute.ContainsKey(Name);
        }

        /// <summary>
        /// Exceptions thrown by the handler are swallowed, so a failing subscriber cannot abort
        /// deserialization. In the call from Deserialize, Src is this deserializer.
        /// </summary>
        protected void fireITSTESerializableCreated(Object Src, ITSTESerializable DRAVOVIKSerializable, ObjektTypen ObjektTyp) {
            if (ITSTESerializableCreatedEvent != null) {
                try {
                    this.ITSTESerializableCreatedEvent(Src, DRAVOVIKSerializable, ObjektTyp);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Liefert die Liste der im Knoten "Attrib" existierenden Attribute.
        /// </summary>
        /// <returns>String-Array mit den Schlüsselnamen der Attribute.</returns>
        protected internal string[] knowAttribs() {
            return knowAttribs(nodData, "Attrib");
        }

        /// <summary>
        /// Liefert die Liste der im Knoten "NodeName" existierenden Attribute.
        /// </summary>
        /// <param name="NodeName">Der Name des zu durchsuchenden 'Knoten'.</param>
        /// <returns>String-Array mit den Schlüsselnamen der Attribute.</returns>
        protected internal string[] knowAttribs(string NodeName) {
            return knowAttribs(nodData, NodeName);
        }

        /// <summary>
        /// Liefert die Liste der im Knoten "Attrib" existierenden Attribute.
        /// </summary>
        /// <param name="Parent">Der XmlNode, aus dem der Knoten "Attrib" gelesen werden soll.</param>
        /// <returns>String-Array mit den Schlüsselnamen der Attribute.</returns>
        protected internal string[] knowAttribs(XmlNode Parent) {
            return knowAttribs(Parent, "Attrib");
        }

        /// <summary>
        /// Liefert die Liste der im Knoten "NodeName" existierenden Attribute.
        /// </summary>
        /// <param name="Parent">Der XmlNode, aus dem der Knoten "NodeName" gelesen werden soll.</param>
        /// <param name="NodeName">Der Name des zu durchsuchenden 'Knoten'.</param>
        /// <returns>String-Array mit den Schlüsselnamen der Attribute.</returns>
        protected internal string[] knowAttribs(XmlNode Parent, string NodeName) {
            // Keys come back in lowercase, as StringDictionary stores them, and in no set order.
            // The array is a fresh copy, so callers may change it.
            readAttribute(Parent, NodeName);
            string[] ret = new string[sdAttribute.Keys.Count];
            sdAttribute.Keys.CopyTo(ret, 0);
            return ret;
        }


        public abstract String[] knownAttributes { get; }

        /// <summary>
        /// Rebuilds the cache only when Parent or NodeName differs from the previous call. A run of
        /// reads from one node therefore parses its children once, while alternating between two
        /// nodes rebuilds the cache on every switch. Changes made to the XML after a read stay
        /// unseen until another parent or name has been read in between.
        /// </summary>
        private void readAttribute(XmlNode Parent, string NodeName) {
            if (!Parent.Equals(nodParendReadAttribute) || NodeName != strNodeNameReadAttribute) {
                nodParendReadAttribute = Parent;
                strNodeNameReadAttribute = NodeName;
                sdAttribute = new StringDictionary();
                // SelectNodes treats NodeName as an XPath relative to Parent, so the default
                // Attrib matches direct child elements of that name.
                foreach (XmlNode atbNode in Parent.SelectNodes(NodeName)) {
                    try {
                        // Non-element matches and children lacking Bez or Wert are skipped
                        // silently. Any exception from one child is swallowed so that the
                        // remaining children are still read.
                        if (atbNode.NodeType.Equals(XmlNodeType.Element) && atbNode.Attributes.GetNamedItem("Bez") != null &&
                        atbNode.Attributes.GetNamedItem("Wert") != null) {
                            // A repeated Bez shows a warning box, and the later value then
                            // overwrites the earlier one. Keys that differ only in case count as
                            // repeats.
                            if (sdAttribute.ContainsKey(atbNode.Attributes.GetNamedItem("Bez").Value)) {
                                MessageBox.Show(null, "Folgendes Attribut ist doppelt serialisiert worden:\n" +
                                    atbNode.Attributes.GetNamedItem("Bez").Value, "Entwickler-Warnung",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            sdAttribute[atbNode.Attributes.GetNamedItem("Bez").Value] = atbNode.Attributes.GetNamedItem("Wert").Value;
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Each reader comes in four overloads. Leaving out Parent reads nodData, leaving out
        /// NodeName reads the Attrib children, and only the four-argument form does the work.
        /// </summary>
        protected bool toBool(string Name) {
            return toBool(nodData, "Attrib", Name);
        }
        protected bool toBool(string NodeName, string Name) {
            return toBool(nodData, NodeName, Name);
        }
        protected bool toBool(XmlNode Parent, string Name) {
            return toBool(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Only the text "true", in any casing, gives true; a missing value, "1" or "yes" give
        /// false. The second toString call is served from the cache the first one filled.
        /// </summary>
        protected bool toBool(XmlNode Parent, string NodeName, string Name) {
            bool ret = false;
            if (toString(Parent, NodeName, Name) != null)
                ret = toString(Parent, NodeName, Name).ToLower().Equals("true");
            return ret;
        }
        protected Brush toBrush(string Name) {
            return toBrush(nodData, "Attrib", Name);
        }
        protected Brush toBrush(string NodeName, string Name) {
            return toBrush(nodData, NodeName, Name);
        }
        protected Brush toBrush(XmlNode Parent, string Name) {
            return toBrush(Parent, "Attrib", Name);
        }
        /// <summary>
        /// The three separators are handed to BrushConv, which splits the stored text.
        /// toLinearGradientBrush and toPathGradientBrush pass the same three.
        /// </summary>
        protected Brush toBrush(XmlNode Parent, string NodeName, string Name) {
            return BrushConv.DeserializeBrush(toString(Parent, NodeName, Name), '°', '~', ';');
        }

        protected byte toByte(string Name) {
            return toByte(nodData, "Attrib", Name);
        }
        protected byte toByte(string NodeName, string Name) {
            return toByte(nodData, NodeName, Name);
        }
        protected byte toByte(XmlNode Parent, string Name) {
            return toByte(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Numbers are parsed with the settings in Konstanten.NumberFormatInfo, not the user's
        /// culture. A missing key passes null to Parse, which throws, and that case ends in the
        /// catch as 0, just like text outside 0..255 such as "300". So 0 cannot be told apart from
        /// absence.
        /// </summary>
        protected byte toByte(XmlNode Parent, string NodeName, string Name) {
            try { return byte.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return 0; }
        }
        protected byte[] toByteArray(string Name) {
            return toByteArray(nodData, "Attrib", Name);
        }
        protected byte[] toByteArray(string NodeName, string Name) {
            return toByteArray(nodData, NodeName, Name);
        }
        protected byte[] toByteArray(XmlNode Parent, string Name) {
            return toByteArray(Parent, "Attrib", Name);
        }
        protected byte[] toByteArray(XmlNode Parent, string NodeName, string Name) {
            // Any exception in the Base64 helpers, including one caused by a missing key, gives
            // null rather than an empty array.
            try { return Base64.decode(Base64.StringToByteArray(toString(Parent, NodeName, Name))); }
            catch { return null; }
        }
        protected char toChar(string Name) {
            return toChar(nodData, "Attrib", Name);
        }
        protected char toChar(string NodeName, string Name) {
            return toChar(nodData, NodeName, Name);
        }
        protected char toChar(XmlNode Parent, string Name) {
            return toChar(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Takes only the first character: "abc" gives 'a', and an empty or missing value gives
        /// '\0'. The text is looked up as many as three times, each served from the cache.
        /// </summary>
        protected char toChar(XmlNode Parent, string NodeName, string Name) {
            char ret = '\0';
            if (toString(Parent, NodeName, Name) != null)
                ret = toString(Parent, NodeName, Name).Length > 0 ? char.Parse(toString(Parent, NodeName, Name).Substring(0, 1)) : '\0';
            return ret;
        }

        protected Color toColor(string Name) {
            return toColor(nodData, "Attrib", Name);
        }
        protected Color toColor(string NodeName, string Name) {
            return toColor(nodData, NodeName, Name);
        }
        protected Color toColor(XmlNode Parent, string Name) {
            return toColor(Parent, "Attrib", Name);
        }
        /// <summary>
        /// The stored number is a packed ARGB value: -16777216, which is 0xFF000000, gives opaque
        /// black. A missing or invalid value reads as 0, which is fully transparent black and not
        /// Color.Empty.
        /// </summary>
        protected Color toColor(XmlNode Parent, string NodeName, string Name) {
            return Color.FromArgb(toInt(Parent, NodeName, Name));
        }
        protected ContentAlignment toContentAlignment(string Name) {
            return toContentAlignment(nodData, "Attrib", Name);
        }

        protected ContentAlignment toContentAlignment(string NodeName, string Name) {
            return toContentAlignment(nodData, NodeName, Name);
        }

        protected ContentAlignment toContentAlignment(XmlNode Parent, string Name) {
            return toContentAlignment(Parent, "Attrib", Name);
        }

        /// <summary>
        /// Codes 0 to 8 follow this table, not the ContentAlignment enum values, so reordering the
        /// cases changes how stored data reads. An unknown code gives MiddleLeft, but a missing or
        /// unparsable value comes back from toInt as 0 and so gives BottomCenter.
        /// </summary>
        protected ContentAlignment toContentAlignment(XmlNode Parent, string NodeName, string Name) {
            switch (toInt(Parent, NodeName, Name)) {
                case 0: return ContentAlignment.BottomCenter;
                case 1: return ContentAlignment.BottomLeft;
                case 2: return ContentAlignment.BottomRight;
                case 3: return ContentAlignment.MiddleCenter;
                case 4: return ContentAlignment.MiddleLeft;
                case 5: return ContentAlignment.MiddleRight;
                case 6: return ContentAlignment.TopCenter;
                case 7: return ContentAlignment.TopLeft;
                case 8: return ContentAlignment.TopRight;
                default: return ContentAlignment.MiddleLeft;
            }
        }
        protected DashCap toDashCap(string Name) {
            return toDashCap(nodData, "Attrib", Name);
        }
        protected DashCap toDashCap(string NodeName, string Name) {
            return toDashCap(nodData, NodeName, Name);
        }
        protected DashCap toDashCap(XmlNode Parent, string Name) {
            return toDashCap(Parent, "Attrib", Name);
        }
        protected DashCap toDashCap(XmlNode Parent, string NodeName, string Name) {
            // Casting an int to an enum checks no range, so a number with no DashCap member is
            // returned as it is. A missing value reads as 0, which is DashCap.Flat.
            try { return (DashCap)toInt(Parent, NodeName, Name); }
            catch { return DashCap.Flat; }
        }
        protected DashStyle toDashStyle(string Name) {
            return toDashStyle(nodData, "Attrib", Name);
        }
        protected DashStyle toDashStyle(string NodeName, string Name) {
            return toDashStyle(nodData, NodeName, Name);
        }
        protected DashStyle toDashStyle(XmlNode Parent, string Name) {
            return toDashStyle(Parent, "Attrib", Name);
        }
        protected DashStyle toDashStyle(XmlNode Parent, string NodeName, string Name) {
            // Same cast rule as toDashCap. A missing value reads as 0, which is DashStyle.Solid.
            try { return (DashStyle)toInt(Parent, NodeName, Name); }
            catch { return DashStyle.Solid; }
        }
        protected decimal toDecimal(string Name) {
            return toDecimal(nodData, "Attrib", Name);
        }
        protected decimal toDecimal(string NodeName, string Name) {
            return toDecimal(nodData, NodeName, Name);
        }
        protected decimal toDecimal(XmlNode Parent, string Name) {
            return toDecimal(Parent, "Attrib", Name);
        }
        protected decimal toDecimal(XmlNode Parent, string NodeName, string Name) {
            // Missing or invalid text gives 0, parsed with the same number format as the other
            // numeric readers.
            try { return decimal.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return new decimal(0); }
        }

        protected double toDouble(string Name) {
            return toDouble(nodData, "Attrib", Name);
        }
        protected double toDouble(string NodeName, string Name) {
            return toDouble(nodData, NodeName, Name);
        }
        protected double toDouble(XmlNode Parent, string Name) {
            return toDouble(Parent, "Attrib", Name);
        }
        protected double toDouble(XmlNode Parent, string NodeName, string Name) {
            // Failure gives NaN instead of 0, so callers must test with double.IsNaN; a comparison
            // with NaN using == is always false.
            try { return double.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return Double.NaN; }
        }
        protected float toFloat(string Name) {
            return toFloat(nodData, "Attrib", Name);
        }
        protected float toFloat(string NodeName, string Name) {
            return toFloat(nodData, NodeName, Name);
        }
        protected float toFloat(XmlNode Parent, string Name) {
            return toFloat(Parent, "Attrib", Name);
        }
        protected float toFloat(XmlNode Parent, string NodeName, string Name) {
            try { return float.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return float.NaN; }
        }
        protected Font toFont(string Name) {
            return toFont(nodData, "Attrib", Name);
        }
        protected Font toFont(string NodeName, string Name) {
            return toFont(nodData, NodeName, Name);
        }
        protected Font toFont(XmlNode Parent, string Name) {
            return toFont(Parent, "Attrib", Name);
        }
        protected Font toFont(XmlNode Parent, string NodeName, string Name) {
            try {
                // The stored text first passes through Base64.decode and is then parsed by
                // FontConverter in invariant form, so the reader's culture does not change how the
                // font text is read. Any exception yields null.
                string teson = Base64.decode(toString(Parent, NodeName, Name));
                return (Font)new FontConverter().ConvertFromInvariantString(teson);
            }
            catch { return null; }
        }
        protected HatchBrush toHatchBrush(string Name) {
            return toHatchBrush(nodData, "Attrib", Name);
        }
        protected HatchBrush toHatchBrush(string NodeName, string Name) {
            return toHatchBrush(nodData, NodeName, Name);
        }
        protected HatchBrush toHatchBrush(XmlNode Parent, string Name) {
            return toHatchBrush(Parent, "Attrib", Name);
        }
        protected HatchBrush toHatchBrush(XmlNode Parent, string NodeName, string Name) {
            // Only the '°' separator is passed, unlike the other brush readers that take three.
            return BrushConv.DeserializeHatchBrush(toString(Parent, NodeName, Name), '°');
        }
        protected ITSTESerializable toITSTESerializable(string Name) {
            return toITSTESerializable(nodData, "Attrib", Name);
        }
        protected ITSTESerializable toITSTESerializable(string NodeName, string Name) {
            return toITSTESerializable(nodData, NodeName, Name);
        }
        protected ITSTESerializable toITSTESerializable(XmlNode Parent, string Name) {
            return toITSTESerializable(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Reads the value as a nested XML document and builds a deserializer for the object type
        /// given by the Typ attribute on its root. Any parse, decode or construction
        /// failure returns null instead of throwing.
        /// </summary>
        protected ITSTESerializable toITSTESerializable(XmlNode Parent, string NodeName, string Name) {
            ITSTESerializable ret = null;

            // The null checks are repeated here because this method reads sdAttribute directly
            // instead of going through toString.
            if (Parent != null && NodeName != null && Name != null) {
                readAttribute(Parent, NodeName);
                try {
                    XmlDocument doc = new XmlDocument();
                    // The value under Name holds a whole XML document. Its root carries Typ and
                    // becomes the nested deserializer's nodData, so Class and Version are read
                    // from that root.
                    doc.LoadXml(Base64.decode(sdAttribute[Name]));

                    Deserializer des = null;

                    // Typ holds the ObjektTypen name the Serializer writes (a number is read too).
                    switch ((int)Enum.Parse(typeof(ObjektTypen), doc.DocumentElement.Attributes.GetNamedItem("Typ").Value, true)) {
                        case (int)ObjektTypen.Command:
                            // Every nested deserializer gets the same creation handler, so objects
                            // created at any depth are reported to the subscriber of the outermost
                            // one.
                            des = new CmdDeserializer(doc.DocumentElement, registeredITSTESerializableCreatedHandler);
                            break;
                        case (int)ObjektTypen.Control:
                            // Only the control deserializer also receives the image list lookup.
                            des = new CtrlDeserializer(doc.DocumentElement, this.getImagelist, registeredITSTESerializableCreatedHandler);
                            break;
                        case (int)ObjektTypen.Event:
                            des = new EventDeserializer(doc.DocumentElement, registeredITSTESerializableCreatedHandler);
                            break;
                        case (int)ObjektTypen.EventManager:
                            des = new EventManagerDeserializer(doc.DocumentElement, registeredITSTESerializableCreatedHandler);
                            break;
                        // For Menu and MenuItem no deserializer is built. des stays null, the
                        // Element access below throws, and the catch turns that into a null
                        // result.
                        case (int)ObjektTypen.Menu:
                            break;
                        case (int)ObjektTypen.MenuItem:
                            break;
                        case (int)ObjektTypen.Page:
                            des = new PageDeserializer(doc.DocumentElement, registeredITSTESerializableCreatedHandler);
                            break;
                        case (int)ObjektTypen.Script:
                            des = new ScriptDeserializer(doc.DocumentElement, registeredITSTESerializableCreatedHandler);
                            break;
                        default:
                            // Any other ObjektTypen member, or a number that matches no case,
                            // lands in the generic deserializer. A name that is no member makes
                            // Enum.Parse throw, and the catch turns that into null.
                            des = new DRAVOVIKSerializableDeserializer(doc.DocumentElement, registeredITSTESerializableCreatedHandler);
                            break;
                    }
                    // The others deserialize in their constructor; a CtrlDeserializer leaves it to the caller.
                    if (des is CtrlDeserializer) des.Deserialize();
                    ret = des.Element;

                }
                catch  {}
            }
            return ret;
        }
        protected Icon toIcon(string Name) {
            return toIcon(nodData, "Attrib", Name);
        }
        protected Icon toIcon(string NodeName, string Name) {
            return toIcon(nodData, NodeName, Name);
        }
        protected Icon toIcon(XmlNode Parent, string Name) {
            return toIcon(Parent, "Attrib", Name);
        }
        protected Icon toIcon(XmlNode Parent, string NodeName, string Name) {
            // There is no catch here, so whatever ImageConv does with a missing value, passed as
            // null, is returned or thrown to the caller.
            return ImageConv.DeserializeIcon(toString(Parent, NodeName, Name));
        }

        protected Image toImage(string Name) {
            return toImage(nodData, "Attrib", Name);
        }
        protected Image toImage(string NodeName, string Name) {
            return toImage(nodData, NodeName, Name);
        }
        protected Image toImage(XmlNode Parent, string Name) {
            return toImage(Parent, "Attrib", Name);
        }
        protected Image toImage(XmlNode Parent, string NodeName, string Name) {
            // Same as toIcon: the text goes to ImageConv unguarded.
            return ImageConv.DeserializeImage(toString(Parent, NodeName, Name));
        }

        protected int toInt(string Name) {
            return toInt(nodData, "Attrib", Name);
        }
        protected int toInt(string NodeName, string Name) {
            return toInt(nodData, NodeName, Name);
        }
        protected int toInt(XmlNode Parent, string Name) {
            return toInt(Parent, "Attrib", Name);
        }
        protected int toInt(XmlNode Parent, string NodeName, string Name) {
            // Missing, empty or out-of-range text gives 0. toColor, toContentAlignment, toDashCap
            // and toDashStyle all rest on this rule.
            try { return int.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return 0; }
        }
        protected LinearGradientBrush toLinearGradientBrush(string Name) {
            return toLinearGradientBrush(nodData, "Attrib", Name);
        }
        protected LinearGradientBrush toLinearGradientBrush(string NodeName, string Name) {
            return toLinearGradientBrush(nodData, NodeName, Name);
        }
        protected LinearGradientBrush toLinearGradientBrush(XmlNode Parent, string Name) {
            return toLinearGradientBrush(Parent, "Attrib", Name);
        }
        protected LinearGradientBrush toLinearGradientBrush(XmlNode Parent, string NodeName, string Name) {
            // Same three separators as toBrush.
            return BrushConv.DeserializeLinearGradientBrush(toString(Parent, NodeName, Name), '°', '~', ';');
        }
        protected long toLong(string Name) {
            return toLong(nodData, "Attrib", Name);
        }
        protected long toLong(string NodeName, string Name) {
            return toLong(nodData, NodeName, Name);
        }
        protected long toLong(XmlNode Parent, string Name) {
            return toLong(Parent, "Attrib", Name);
        }
        protected long toLong(XmlNode Parent, string NodeName, string Name) {
            // Gives 0 on any failure, including a missing key.
            try { return long.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return 0; }
        }
        protected PathGradientBrush toPathGradientBrush(string Name) {
            return toPathGradientBrush(nodData, "Attrib", Name);
        }
        protected PathGradientBrush toPathGradientBrush(string NodeName, string Name) {
            return toPathGradientBrush(nodData, NodeName, Name);
        }
        protected PathGradientBrush toPathGradientBrush(XmlNode Parent, string Name) {
            return toPathGradientBrush(Parent, "Attrib", Name);
        }
        protected PathGradientBrush toPathGradientBrush(XmlNode Parent, string NodeName, string Name) {
            return BrushConv.DeserializePathGradientBrush(toString(Parent, NodeName, Name), '°', '~', ';');
        }
        protected Pen toPen(string Name) {
            return toPen(nodData, "Attrib", Name);
        }
        protected Pen toPen(string NodeName, string Name) {
            return toPen(nodData, NodeName, Name);
        }
        protected Pen toPen(XmlNode Parent, string Name) {
            return toPen(Parent, "Attrib", Name);
        }
        protected Pen toPen(XmlNode Parent, string NodeName, string Name) {
            // Pens use a fourth separator, '|', on top of the three brush separators.
            return PenConv.DeserializePen(toString(Parent, NodeName, Name), '°', '~', ';', '|');
        }
        protected Point toPoint(string Name) {
            return toPoint(nodData, "Attrib", Name);
        }
        protected Point toPoint(string NodeName, string Name) {
            return toPoint(nodData, NodeName, Name);
        }
        protected Point toPoint(XmlNode Parent, string Name) {
            return toPoint(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Expects "x;y": "10;-5" gives (10, -5). Parts beyond the second are ignored. Fewer than
        /// two parts, or any bad number, gives (0, 0).
        /// </summary>
        protected Point toPoint(XmlNode Parent, string NodeName, string Name) {
            try {
                String[] Sections = toString(Parent, NodeName, Name).Split(';');
                return new Point(int.Parse(Sections[0], Konstanten.NumberFormatInfo), int.Parse(Sections[1], Konstanten.NumberFormatInfo));
            }
            catch { return new Point(0, 0); }
        }
        protected Point[] toPointArray(string Name) {
            return toPointArray(nodData, "Attrib", Name);
        }
        protected Point[] toPointArray(string NodeName, string Name) {
            return toPointArray(nodData, NodeName, Name);
        }
        protected Point[] toPointArray(XmlNode Parent, string Name) {
            return toPointArray(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Points are split on '~' and each point on ';': "1;2~3;4" gives {(1,2), (3,4)}. A bad
        /// entry becomes (0,0) in place, so the array length equals the number of '~' pieces. Only
        /// a missing value returns null.
        /// </summary>
        protected Point[] toPointArray(XmlNode Parent, string NodeName, string Name) {
            Point[] punkte = null;
            String[] section1 = null;
            String[] section2 = null;
            string wert = toString(Parent, NodeName, Name);
            if (wert == null) return punkte;
            section1 = wert.Split('~');
            punkte = new Point[section1.Length];
            for (int a = 0; a < section1.Length; a++) {
                try {
                    section2 = section1[a].Split(';');
                    // Y is parsed before X, but a failure in either replaces the whole point with
                    // (0,0).
                    int Y = int.Parse(section2[1], Konstanten.NumberFormatInfo);
                    int X = int.Parse(section2[0], Konstanten.NumberFormatInfo);
                    punkte[a] = new Point(X, Y);
                }
                catch { punkte[a] = new Point(0, 0); }
            }
            return punkte;
        }
        protected PointF toPointF(string Name) {
            return toPointF(nodData, "Attrib", Name);
        }
        protected PointF toPointF(string NodeName, string Name) {
            return toPointF(nodData, NodeName, Name);
        }
        protected PointF toPointF(XmlNode Parent, string Name) {
            return toPointF(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Fields are set one by one inside the try, Y before X, so a partial failure keeps what
        /// was already parsed: "x;3" gives X 0 and Y 3.
        /// </summary>
        protected PointF toPointF(XmlNode Parent, string NodeName, string Name) {
            PointF ret = new PointF(0, 0);
            try {
                String[] Sections = toString(Parent, NodeName, Name).Split(';');
                ret.Y = float.Parse(Sections[1], Konstanten.NumberFormatInfo);
                ret.X = float.Parse(Sections[0], Konstanten.NumberFormatInfo);
            }
            catch { }
            return ret;
        }
        protected Rectangle toRectangle(string Name) {
            return toRectangle(nodData, "Attrib", Name);
        }
        protected Rectangle toRectangle(string NodeName, string Name) {
            return toRectangle(nodData, NodeName, Name);
        }
        protected Rectangle toRectangle(XmlNode Parent, string Name) {
            return toRectangle(Parent, "Attrib", Name);
        }
        /// <summary>
        /// The text is ordered Width;Height;X;Y: "100;50;10;20" gives X=10, Y=20, Width=100,
        /// Height=50. Parsing runs from the last part back, so with only three parts nothing is
        /// set, while a bad Width still keeps Y, X and Height.
        /// </summary>
        protected Rectangle toRectangle(XmlNode Parent, string NodeName, string Name) {
            Rectangle ret = new Rectangle(0, 0, 0, 0);
            try {
                String[] Sections = toString(Parent, NodeName, Name).Split(';');
                ret.Y = int.Parse(Sections[3], Konstanten.NumberFormatInfo);
                ret.X = int.Parse(Sections[2], Konstanten.NumberFormatInfo);
                ret.Height = int.Parse(Sections[1], Konstanten.NumberFormatInfo);
                ret.Width = int.Parse(Sections[0], Konstanten.NumberFormatInfo);
            }
            catch { }
            return ret;
        }
        protected RectangleF toRectangleF(string Name) {
            return toRectangleF(nodData, "Attrib", Name);
        }
        protected RectangleF toRectangleF(string NodeName, string Name) {
            return toRectangleF(nodData, NodeName, Name);
        }
        protected RectangleF toRectangleF(XmlNode Parent, string Name) {
            return toRectangleF(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Same order and partial-failure rule as toRectangle, parsed as floats.
        /// </summary>
        protected RectangleF toRectangleF(XmlNode Parent, string NodeName, string Name) {
            RectangleF ret = new RectangleF(0, 0, 0, 0);
            try {
                String[] Sections = toString(Parent, NodeName, Name).Split(';');
                ret.Y = float.Parse(Sections[3], Konstanten.NumberFormatInfo);
                ret.X = float.Parse(Sections[2], Konstanten.NumberFormatInfo);
                ret.Height = float.Parse(Sections[1], Konstanten.NumberFormatInfo);
                ret.Width = float.Parse(Sections[0], Konstanten.NumberFormatInfo);
            }
            catch { }
            return ret;
        }
        protected sbyte toSByte(string Name) {
            return toSByte(nodData, "Attrib", Name);
        }
        protected sbyte toSByte(string NodeName, string Name) {
            return toSByte(nodData, NodeName, Name);
        }
        protected sbyte toSByte(XmlNode Parent, string Name) {
            return toSByte(Parent, "Attrib", Name);
        }
        protected sbyte toSByte(XmlNode Parent, string NodeName, string Name) {
            // Missing, negative below -128 or otherwise invalid text gives 0.
            try { return sbyte.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return 0; }
        }
        protected short toShort(string Name) {
            return toShort(nodData, "Attrib", Name);
        }
        protected short toShort(string NodeName, string Name) {
            return toShort(nodData, NodeName, Name);
        }
        protected short toShort(XmlNode Parent, string Name) {
            return toShort(Parent, "Attrib", Name);
        }
        protected short toShort(XmlNode Parent, string NodeName, string Name) {
            // Gives 0 on any failure, as the other integer readers do.
            try { return short.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return 0; }
        }
        protected Size toSize(string Name) {
            return toSize(nodData, "Attrib", Name);
        }
        protected Size toSize(string NodeName, string Name) {
            return toSize(nodData, NodeName, Name);
        }
        protected Size toSize(XmlNode Parent, string Name) {
            return toSize(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Expects "width;height". Height is set first, so "abc;20" yields Width 0 and Height 20,
        /// while a missing value gives an empty Size.
        /// </summary>
        protected Size toSize(XmlNode Parent, string NodeName, string Name) {
            Size ret = new Size(0, 0);
            try {
                String[] Sections = toString(Parent, NodeName, Name).Split(';');
                ret.Height = int.Parse(Sections[1], Konstanten.NumberFormatInfo);
                ret.Width = int.Parse(Sections[0], Konstanten.NumberFormatInfo);
            }
            catch { }
            return ret;
        }
        protected SizeF toSizeF(string Name) {
            return toSizeF(nodData, "Attrib", Name);
        }
        protected SizeF toSizeF(string NodeName, string Name) {
            return toSizeF(nodData, NodeName, Name);
        }
        protected SizeF toSizeF(XmlNode Parent, string Name) {
            return toSizeF(Parent, "Attrib", Name);
        }
        /// <summary>
        /// Each part goes through int.Parse and is widened to float. As in toSize, Height is set
        /// before Width.
        /// </summary>
        protected SizeF toSizeF(XmlNode Parent, string NodeName, string Name) {
            SizeF ret = new SizeF(0, 0);
            try {
                String[] Sections = toString(Parent, NodeName, Name).Split(';');
                ret.Height = int.Parse(Sections[1], Konstanten.NumberFormatInfo);
                ret.Width = int.Parse(Sections[0], Konstanten.NumberFormatInfo);
            }
            catch { }
            return ret;
        }
        protected SolidBrush toSolidBrush(string Name) {
            return toSolidBrush(nodData, "Attrib", Name);
        }
        protected SolidBrush toSolidBrush(string NodeName, string Name) {
            return toSolidBrush(nodData, NodeName, Name);
        }
        protected SolidBrush toSolidBrush(XmlNode Parent, string Name) {
            return toSolidBrush(Parent, "Attrib", Name);
        }
        protected SolidBrush toSolidBrush(XmlNode Parent, string NodeName, string Name) {
            // No separators are passed here, unlike the other brush readers.
            return BrushConv.DeserializeSolidBrush(toString(Parent, NodeName, Name));
        }
        protected internal string toString(string Name) {
            return toString(nodData, "Attrib", Name);
        }
        protected internal string toString(string NodeName, string Name) {
            return toString(nodData, NodeName, Name);
        }
        protected internal string toString(XmlNode Parent, string Name) {
            return toString(Parent, "Attrib", Name);
        }
        /// <summary>
        /// The single place where text is looked up; every typed reader goes through it. It returns
        /// null for a null argument or an absent key, since the StringDictionary indexer gives null
        /// for an unknown key, and the key match ignores case.
        /// </summary>
        protected internal string toString(XmlNode Parent, string NodeName, string Name) {
            string ret = null;
            if (Parent != null && NodeName != null && Name != null) {
                readAttribute(Parent, NodeName);
                try { ret = sdAttribute[Name]; }
                catch { }
            }
            return ret;
        }
        protected string[] toStringArray(string Name) {
            return toStringArray(nodData, "Attrib", Name);
        }
        protected string[] toStringArray(string NodeName, string Name) {
            return toStringArray(nodData, NodeName, Name);
        }
        protected string[] toStringArray(XmlNode Parent, string Name) {
            return toStringArray(Parent, "Attrib", Name);
        }
        protected string[] toStringArray(XmlNode Parent, string NodeName, string Name) {
            try {
                // Items are joined with '~', and each one is decoded on its own by Base64.decode.
                // A missing value makes Split run on null, and the catch returns null.
                string[] S1 = toString(Parent, NodeName, Name).Split('~');
                string[] S2 = new string[S1.Length];
                for (int i = 0; i < S1.Length; i++) S2[i] = Base64.decode(S1[i]);
                return S2;
            }
            catch { return null; }
        }
        protected StringCollection toStringCollection(string Name) {
            return toStringCollection(nodData, "Attrib", Name);
        }
        protected StringCollection toStringCollection(string NodeName, string Name) {
            return toStringCollection(nodData, NodeName, Name);
        }
        protected StringCollection toStringCollection(XmlNode Parent, string Name) {
            return toStringCollection(Parent, "Attrib", Name);
        }
        protected StringCollection toStringCollection(XmlNode Parent, string NodeName, string Name) {
            try {
                // Same layout as toStringArray, returned as a StringCollection. It gives null when
                // the value is missing or when any item fails to decode.
                string[] S1 = toString(Parent, NodeName, Name).Split('~');
                StringCollection ret = new StringCollection();
                for (int i = 0; i < S1.Length; i++) ret.Add(Base64.decode(S1[i]));
                return ret;
            }
            catch { return null; }
        }
        protected TextureBrush toTextureBrush(string Name) {
            return toTextureBrush(nodData, "Attrib", Name);
        }
        protected TextureBrush toTextureBrush(string NodeName, string Name) {
            return toTextureBrush(nodData, NodeName, Name);
        }
        protected TextureBrush toTextureBrush(XmlNode Parent, string Name) {
            return toTextureBrush(Parent, "Attrib", Name);
        }
        protected TextureBrush toTextureBrush(XmlNode Parent, string NodeName, string Name) {
            // Unlike the other brush readers, exceptions from BrushConv are caught here and give
            // null.
            try { return BrushConv.DeserializeTextureBrush(toString(Parent, NodeName, Name), '°', '~'); }
            catch { return null; }
        }
        protected uint toUInt(string Name) {
            return toUInt(nodData, "Attrib", Name);
        }
        protected uint toUInt(string NodeName, string Name) {
            return toUInt(nodData, NodeName, Name);
        }
        protected uint toUInt(XmlNode Parent, string Name) {
            return toUInt(Parent, "Attrib", Name);
        }
        protected uint toUInt(XmlNode Parent, string NodeName, string Name) {
            // Negative, missing or too-large text gives 0.
            try { return uint.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return 0; }
        }
        protected ulong toULong(string Name) {
            return toULong(nodData, "Attrib", Name);
        }
        protected ulong toULong(string NodeName, string Name) {
            return toULong(nodData, NodeName, Name);
        }
        protected ulong toULong(XmlNode Parent, string Name) {
            return toULong(Parent, "Attrib", Name);
        }
        protected ulong toULong(XmlNode Parent, string NodeName, string Name) {
            // Gives 0 on failure, so a stored 0 and a missing value read the same.
            try { return ulong.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return 0; }
        }
        protected ushort toUShort(string Name) {
            return toUShort(nodData, "Attrib", Name);
        }
        protected ushort toUShort(string NodeName, string Name) {
            return toUShort(nodData, NodeName, Name);
        }
        protected ushort toUShort(XmlNode Parent, string Name) {
            return toUShort(Parent, "Attrib", Name);
        }
        protected ushort toUShort(XmlNode Parent, string NodeName, string Name) {
            // Values outside 0..65535 and missing text give 0.
            try { return ushort.Parse(toString(Parent, NodeName, Name), DRAVOVIK.Serializer.Support.Konstanten.NumberFormatInfo); }
            catch { return 0; }
        }
        /// <summary>
        /// Null when the constructor got no handler; toITSTESerializable then creates nested
        /// deserializers without one.
        /// </summary>
        protected ITSTESerializableCreatedHandler registeredITSTESerializableCreatedHandler {
            get { return iTALNEDOREserializablecreatedhandler; }
        }
    }
}
