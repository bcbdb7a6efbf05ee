/*
 * Writes objects into an XML tree as child elements that each carry a name in a Bez attribute and
 * a text value in a Wert attribute. A Serializer creates its own element under the given parent
 * when it is constructed. Every createAttribut overload turns its value (a number, a drawing type,
 * an array or a nested object) into a string and funnels it into the single string overload that
 * builds and appends the element. A nested object is written into a separate XmlDocument by a
 * serializer chosen through type tests, filled by the object's own Serialize call, and then stored
 * in the outer tree as one encoded string. MenuSerializer and MenuItemSerializer take their Class
 * attribute from the menu's runtime type, and DRAVOVIKSerializableSerializer offers public
 * addAttribut overloads that report success as a bool. The shared state (doc, nodElement,
 * nodParent) is set once in the constructor, so values can only be written after construction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace DRAVOVIK.Serializer
{
    /// <summary>
    /// Base for all serializers: it holds the target document, its own element and that element's
    /// parent, and owns the value-to-string conversions. Derived types construct it first and then
    /// write values through the createAttribut overloads, which all end in the four-argument string
    /// overload.
    /// </summary>
    public abstract class Serializer
    {
        /// <summary>
        /// Signature of a callback that takes an ImageList and returns a string.
        /// </summary>
        public delegate string addIL(System.Windows.Forms.ImageList Liste);
        /// <summary>
        /// Stays null unless a derived type or code in the same assembly sets it. The nested-object
        /// overload hands it unchanged to CtrlSerializer and ComponentSerializer only; the event,
        /// event manager, command and generic serializers are built without it.
        /// </summary>
        protected internal Serializer.addIL addImageList;

        /// <summary>
        /// The document used to create every element and attribute; AppendChild accepts only nodes
        /// created by the same document, so values must go under nodes that belong to this
        /// document.
        /// </summary>
        protected internal XmlDocument doc;
        /// <summary>
        /// This serializer's own element, appended to nodParent in the constructor; every overload
        /// without a Parent argument writes its child elements here.
        /// </summary>
        protected internal XmlNode nodElement;
        /// <summary>
        /// The node passed to the constructor, under which nodElement was appended.
        /// </summary>
        protected internal XmlNode nodParent;
        /// <summary>
        /// Format version read from the document root's Version attribute; it stays Seite_V3 when
        /// the root carries no such attribute.
        /// </summary>
        protected Support.Versionen VersionsNr;
        /// <summary>
        /// Creates ElementName under Parent and appends it straight away, so every later value is
        /// written inside that element. Parent is either a node of a document that has a root
        /// element, or an XmlDocument without root (nested objects), whose root the element becomes.
        /// </summary>
        protected internal Serializer(System.Xml.XmlNode Parent, string ElementName)
        {
            // Default used when no Version attribute is found below.
            VersionsNr = Support.Versionen.Seite_V3;
            // An XmlDocument's OwnerDocument is null, so a document passed as Parent is used
            // directly and any other node supplies its owner document; a null Parent throws
            // NullReferenceException here.
            this.doc = Parent as XmlDocument ?? Parent.OwnerDocument;
            this.nodParent = Parent;
            this.nodElement = this.doc.CreateElement(ElementName);
            // Appending happens before the Version lookup: for a document without a root this
            // makes the new element the DocumentElement, so the next line has a root to read.
            // Appending a second element directly to a document that already has a root throws
            // InvalidOperationException, because a document holds only one element child.
            this.nodParent.AppendChild(this.nodElement);
            // The lookup reads the document root, not nodElement, so all serializers in one
            // document share the root's version. In a freshly created nested document the root is
            // the element just added, which has no attributes yet, so nothing is found and
            // Seite_V3 remains.
            XmlNode versionNode = this.doc.DocumentElement.Attributes.GetNamedItem("Version");
            // Enum.Parse with ignoreCase false needs the exact member name; a value that names no
            // member, or differs only in case, throws ArgumentException out of the constructor
            // after the element is already in the tree.
            if (versionNode != null)
                this.VersionsNr = (Support.Versionen)Enum.Parse(typeof(Support.Versionen), versionNode.Value, false);
        }
        /// <summary>
        /// Runs the two-argument constructor first, so the element exists and is appended before
        /// the Class attribute is added; a null Serializable throws NullReferenceException at that
        /// point.
        /// </summary>
        protected internal Serializer(XmlNode Parent, string ElementName, ITSTESerializable Serializable) : this(Parent, ElementName)
        {
            // The Class value is whatever ClassName returns, unlike MenuSerializer, which uses the
            // runtime type name.
            XmlAttribute cls = this.doc.CreateAttribute("Class");
            cls.Value = Serializable.ClassName;
            this.nodElement.Attributes.Append(cls);
        }
        /// <summary>
        /// Overloads without a Parent write into this serializer's own element. Overloads without a
        /// NodeName use "Attrib", or "DRAVOVIKSerializable" for nested objects.
        /// </summary>
        protected XmlNode createAttribut(string Name, ITSTESerializable DRAVOVIKSerializable) { return this.createAttribut(this.nodElement, "DRAVOVIKSerializable", Name, DRAVOVIKSerializable); }
        /// <summary>
        /// Like every overload in this block, this forwards to the Parent form with nodElement as
        /// parent and "Attrib" as element name; the static type of the argument decides which
        /// converter runs.
        /// </summary>
        protected XmlNode createAttribut(string Name, bool Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, byte Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, char Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Collections.Specialized.StringCollection Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, decimal Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, double Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Brush Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Color Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.ContentAlignment Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Drawing2D.DashCap Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Drawing2D.DashStyle Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Drawing2D.HatchBrush Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Drawing2D.LinearGradientBrush Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Drawing2D.PathGradientBrush Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Font Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Icon Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Image Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Pen Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Point Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.PointF Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Rectangle Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.RectangleF Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Size Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.SizeF Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.SolidBrush Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.TextureBrush Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, short Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, int Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, long Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, sbyte Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, float Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected internal XmlNode createAttribut(string Name, string Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, ushort Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, uint Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, ulong Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, byte[] Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, System.Drawing.Point[] Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(string Name, string[] Wert) { return this.createAttribut(this.nodElement, "Attrib", Name, Wert); }
        /// <summary>
        /// This block also writes under nodElement but lets the caller choose the child element's
        /// name; the Bez and Wert attributes are the same.
        /// </summary>
        protected XmlNode createAttribut(string NodeName, string Name, ITSTESerializable DRAVOVIKSerializable) { return this.createAttribut(this.nodElement, NodeName, Name, DRAVOVIKSerializable); }
        protected XmlNode createAttribut(string NodeName, string Name, bool Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, byte Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, char Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Collections.Specialized.StringCollection Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, decimal Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, double Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Brush Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Color Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.ContentAlignment Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Drawing2D.DashCap Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Drawing2D.DashStyle Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Drawing2D.HatchBrush Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Drawing2D.LinearGradientBrush Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Drawing2D.PathGradientBrush Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Font Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Icon Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Image Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Pen Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Point Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.PointF Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Rectangle Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.RectangleF Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Size Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.SizeF Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.SolidBrush Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.TextureBrush Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, short Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, int Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, long Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, sbyte Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, float Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected internal XmlNode createAttribut(string NodeName, string Name, string Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, ushort Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, uint Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, ulong Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, byte[] Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, System.Drawing.Point[] Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        protected XmlNode createAttribut(string NodeName, string Name, string[] Wert) { return this.createAttribut(this.nodElement, NodeName, Name, Wert); }
        /// <summary>
        /// This block writes under any caller-given node. The node must belong to doc, because the
        /// final AppendChild uses an element created by doc; a node from another document makes
        /// that call throw, which is caught and yields null.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string Name, ITSTESerializable DRAVOVIKSerializable) { return this.createAttribut(Parent, "DRAVOVIKSerializable", Name, DRAVOVIKSerializable); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, bool Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, byte Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, char Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Collections.Specialized.StringCollection Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, decimal Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, double Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Brush Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Color Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.ContentAlignment Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Drawing2D.DashCap Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Drawing2D.DashStyle Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Drawing2D.HatchBrush Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Drawing2D.LinearGradientBrush Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Drawing2D.PathGradientBrush Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Font Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Icon Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Image Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Pen Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Point Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.PointF Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Rectangle Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.RectangleF Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Size Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.SizeF Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.SolidBrush Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.TextureBrush Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, short Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, int Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, long Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, sbyte Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, float Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected internal XmlNode createAttribut(XmlNode Parent, string Name, string Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, ushort Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, uint Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, ulong Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, byte[] Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, System.Drawing.Point[] Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string Name, string[] Wert) { return this.createAttribut(Parent, "Attrib", Name, Wert); }

        /// <summary>
        /// Serializes a nested object into its own XML document and stores that document's text as
        /// one encoded string value under Parent. The order is: build the document, pick a
        /// serializer by type, tag its element with Typ and a namespace declaration, let the object
        /// write itself, then convert and store. Any exception in these steps is swallowed and null
        /// is returned.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, ITSTESerializable DRAVOVIKSerializable)
        {
            // Remains null if anything below throws; null is the only failure signal this method
            // returns.
            XmlNode nodElement = null;

            try
            {
                // A new document separate from this.doc, so the nested object's tree is built in
                // isolation; the outer document receives only the resulting string at the end.
                XmlDocument doc = new XmlDocument();

                // The declaration names UTF-8 and standalone "yes"; because OuterXml includes it,
                // the stored string begins with this XML declaration.
                XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.BodyName, "yes");
                doc.AppendChild(dec);
                Serializer ser = null;
                // Created by the new document, since it is appended to the nested serializer's
                // element, which belongs to that document.
                XmlAttribute attr = doc.CreateAttribute("Typ");
                // The runtime type of the object, not the declared interface, decides which
                // serializer is used.
                Type t = DRAVOVIKSerializable.GetType();

                // Welcher Typ ist es
                if (Support.CtrlSupport.Support.isSerializableCtrl(t))
                {
                    // The tests run in this order and the first match wins, so a type accepted by
                    // several tests gets the earliest serializer. A direct cast is used here, so
                    // if the test accepts a type that does not implement ISerializableCtrl, the
                    // InvalidCastException is caught below and null is returned.
                    ser = new CtrlSerializer(doc, (ISerializableCtrl)DRAVOVIKSerializable, this.addImageList);
                    // Typ receives the enum member's name, e.g. "Control"; a reader can use it to
                    // choose the matching deserializer.
                    attr.Value = Support.ObjektTypen.Control.ToString();
                }
                else if (Support.ComponentSupport.Support.isSerializableComponent(t))
                {
                    // Also a direct cast, so the same InvalidCastException path applies as for
                    // controls.
                    ser = new ComponentSerializer(doc, (ISerializableComponent)DRAVOVIKSerializable, this.addImageList);
                    attr.Value = Support.ObjektTypen.Component.ToString();
                }
                else if (Support.EventManagerSupport.Support.isSerializableEventManager(t))
                {
                    // The event, event manager and command branches use as, so an object that
                    // lacks the interface reaches the constructor as null instead of failing at
                    // the cast.
                    ser = new EventManagerSerializer(doc, DRAVOVIKSerializable as ISerializableEventManager);
                    attr.Value = Support.ObjektTypen.EventManager.ToString();
                }
                else if (Support.EventSupport.Support.isSerializableEvent(t))
                {
                    ser = new EventSerializer(doc, DRAVOVIKSerializable as ISerializableEvent);
                    attr.Value = Support.ObjektTypen.Event.ToString();
                }
                else if (Support.CmdSupport.Support.isSerializableCmd(t))
                {
                    ser = new CmdSerializer(doc, DRAVOVIKSerializable as ISerializableCommand);
                    attr.Value = Support.ObjektTypen.Command.ToString();
                }
                else
                {
                    // Fallback for every type that no test accepts: a plain serializer whose
                    // element is named DRAVOVIKSerializable and whose Class attribute comes from
                    // ClassName.
                    ser = new DRAVOVIKSerializableSerializer(doc, DRAVOVIKSerializable);
                    attr.Value = Support.ObjektTypen.DRAVOVIKSerializable.ToString();
                }

                // set Attribute Type
                ser.nodElement.Attributes.Append(attr);

                // Add schema namespace to the serialized element:
                string xsi = "http://www.w3.org/2001/XMLSchema-instance";
                // A CreateAttribute call with prefix xmlns and the xmlns namespace URI produces a
                // namespace declaration, here xmlns:xsd, whose value is the string held in xsi.
                string xmlns = "http://www.w3.org/2000/xmlns/";
                attr = doc.CreateAttribute("xmlns", "xsd", xmlns);
                attr.Value = xsi;
                ((XmlElement)ser.nodElement).SetAttributeNode(attr);


                // The object writes its own values through ser after Typ and the namespace
                // declaration are set. If Serialize throws, the catch below swallows it; nothing
                // has been written to the outer document yet, so the outer tree stays unchanged.
                DRAVOVIKSerializable.Serialize(ser);

                // The whole nested document, declaration included, becomes one encoded string in a
                // Wert attribute. This calls the three-argument Parent overload, which fixes the
                // element name to "Attrib", so the NodeName parameter does not reach the output. A
                // null result from the string overload also leaves nodElement null.
                nodElement = this.createAttribut(Parent, Name, Support.Base64.encode(doc.OuterXml));   // set result
            }
            catch
            {
            }
            // Holds the appended element on success, or null after any failure.
            return nodElement;
        }
        /// <summary>
        /// bool.ToString yields "True" or "False" whatever the current culture is.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, bool Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString()); }
        /// <summary>
        /// The numeric overloads format with Support.Konstanten.NumberFormatInfo, not the thread's
        /// current culture, so the same number always produces the same text on any machine
        /// setting.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, byte Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, char Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString()); }
        /// <summary>
        /// Joins all entries into one value, separated by '~'.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Collections.Specialized.StringCollection Wert)
        {
            // A null collection writes nothing and returns null, so addAttribut-style callers see
            // a failure.
            if (Wert == null)
                return null;
            // 500 is only the starting capacity; the builder grows as needed.
            System.Text.StringBuilder buf = new StringBuilder(500);
            foreach (string str in Wert)
            {
                // Each entry is passed through Support.Base64.encode before the separator is
                // added.
                buf.Append(Support.Base64.encode(str));
                buf.Append('~');
            }
            // Removes the trailing separator. Example: {"a","b"} becomes encode("a") + "~" +
            // encode("b"). An empty collection leaves an empty buffer, and the empty string is
            // still written, because only null is rejected.
            if (buf.Length > 0)
                buf.Remove(buf.Length - 1, 1);
            return this.createAttribut(Parent, NodeName, Name, buf.ToString());
        }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, decimal Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        /// <summary>
        /// A double's decimal separator and other symbols come from the given format info as well.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, double Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        /// <summary>
        /// Unlike the concrete brush overloads, there is no null test here; the result depends
        /// entirely on SerializeBrush, and a null string from it means nothing is written. A
        /// SolidBrush held in a variable of type Brush comes here rather than to the SolidBrush
        /// overload.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Brush Wert) { return this.createAttribut(Parent, NodeName, Name, StringConverter.BrushConv.SerializeBrush(Wert, '°', '~', ';')); }
        /// <summary>
        /// ToArgb packs alpha, red, green and blue into one signed int, written through the int
        /// overload. Opaque red (0xFFFF0000) gives -65536. Named-color identity is lost: Color.Red
        /// and Color.FromArgb(255, 255, 0, 0) produce the same text.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Color Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToArgb()); }
        /// <summary>
        /// Maps the nine alignments to codes 0–8: bottom row 0–2, middle 3–5, top 6–8, with Center,
        /// Left, Right at offsets 0, 1, 2 inside each row. Example: TopLeft is 6 + 1 = 7. These
        /// codes differ from the enum's own numeric values, so a reader must reverse this table
        /// rather than cast the number.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.ContentAlignment Wert)
        {
            switch (Wert)
            {
                case System.Drawing.ContentAlignment.TopLeft: return this.createAttribut(Parent, NodeName, Name, 7);
                case System.Drawing.ContentAlignment.TopCenter: return this.createAttribut(Parent, NodeName, Name, 6);
                case System.Drawing.ContentAlignment.TopRight: return this.createAttribut(Parent, NodeName, Name, 8);
                case System.Drawing.ContentAlignment.MiddleLeft: return this.createAttribut(Parent, NodeName, Name, 4);
                case System.Drawing.ContentAlignment.MiddleCenter: return this.createAttribut(Parent, NodeName, Name, 3);
                case System.Drawing.ContentAlignment.MiddleRight: return this.createAttribut(Parent, NodeName, Name, 5);
                case System.Drawing.ContentAlignment.BottomLeft: return this.createAttribut(Parent, NodeName, Name, 1);
                case System.Drawing.ContentAlignment.BottomCenter: return this.createAttribut(Parent, NodeName, Name, 0);
                case System.Drawing.ContentAlignment.BottomRight: return this.createAttribut(Parent, NodeName, Name, 2);
                // A value matching none of the nine cases, such as two flags combined, is written
                // as 4, the same code as MiddleLeft, so the two cannot be told apart afterward.
                default: return this.createAttribut(Parent, NodeName, Name, 4);
            }
        }
        /// <summary>
        /// Stored as the enum's underlying number, e.g. DashCap.Round as 2 and DashStyle.Dash as 1.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Drawing2D.DashCap Wert) { return this.createAttribut(Parent, NodeName, Name, (int)Wert); }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Drawing2D.DashStyle Wert) { return this.createAttribut(Parent, NodeName, Name, (int)Wert); }
        /// <summary>
        /// The hatch, gradient and solid brush overloads write nothing and return null for a null
        /// brush; each calls its own BrushConv method with the separator characters shown.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Drawing2D.HatchBrush Wert)
        {
            if (Wert != null)
                return this.createAttribut(Parent, NodeName, Name, StringConverter.BrushConv.SerializeHatchBrush(Wert, '°'));
            return null;
        }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Drawing2D.LinearGradientBrush Wert)
        {
            if (Wert != null)
                return this.createAttribut(Parent, NodeName, Name, StringConverter.BrushConv.SerializeLinearGradientBrush(Wert, '°', '~', ';'));
            return null;
        }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Drawing2D.PathGradientBrush Wert)
        {
            if (Wert != null)
                return this.createAttribut(Parent, NodeName, Name, StringConverter.BrushConv.SerializePathGradientBrush(Wert, '°', '~', ';'));
            return null;
        }
        /// <summary>
        /// FontConverter.ConvertToInvariantString produces the font description in
        /// invariant-culture form; that text is then passed through Support.Base64.encode before it
        /// is stored.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Font Wert)
        {
            if (Wert != null)
            {
                string str = Support.Base64.encode(new System.Drawing.FontConverter().ConvertToInvariantString(Wert));
                return this.createAttribut(Parent, NodeName, Name, str);
            }
            else
                return null;
        }
        /// <summary>
        /// There is no null test here; what a null icon produces depends on
        /// ImageConv.SerializeIcon.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Icon Wert) { return this.createAttribut(Parent, NodeName, Name, StringConverter.ImageConv.SerializeIcon(Wert)); }
        /// <summary>
        /// Any exception from the conversion or the write is caught and turned into null, so a
        /// failed image simply leaves no element and makes addAttribut return false.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Image Wert)
        {
            try
            {
                return this.createAttribut(Parent, NodeName, Name, StringConverter.ImageConv.SerializeImage(Wert));
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// A pen is handed to PenConv with four separator characters.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Pen Wert) { return this.createAttribut(Parent, NodeName, Name, StringConverter.PenConv.SerializePen(Wert, '°', '~', ';', '|')); }
        /// <summary>
        /// Writes "X;Y", e.g. Point(3, 4) becomes "3;4".
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Point Wert)
        {
            System.Text.StringBuilder buf = new StringBuilder(20);
            buf.Append(Wert.X.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.Y.ToString(Support.Konstanten.NumberFormatInfo));
            return this.createAttribut(Parent, NodeName, Name, buf.ToString());
        }
        /// <summary>
        /// Same "X;Y" layout for floats; the decimal separator comes from the shared format info,
        /// as for all numbers here.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.PointF Wert)
        {
            System.Text.StringBuilder buf = new StringBuilder(20);
            buf.Append(Wert.X.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.Y.ToString(Support.Konstanten.NumberFormatInfo));
            return this.createAttribut(Parent, NodeName, Name, buf.ToString());
        }
        /// <summary>
        /// The order is Width, Height, X, Y, not the constructor's X, Y, Width, Height:
        /// Rectangle(10, 20, 30, 40) becomes "30;40;10;20". A reader must split the fields in this
        /// same order.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Rectangle Wert)
        {
            System.Text.StringBuilder buf = new StringBuilder(50);
            buf.Append(Wert.Width.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.Height.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.X.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.Y.ToString(Support.Konstanten.NumberFormatInfo));
            return this.createAttribut(Parent, NodeName, Name, buf.ToString());
        }
        /// <summary>
        /// Same Width;Height;X;Y order as the Rectangle overload, with float formatting.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.RectangleF Wert)
        {
            System.Text.StringBuilder buf = new StringBuilder(50);
            buf.Append(Wert.Width.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.Height.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.X.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.Y.ToString(Support.Konstanten.NumberFormatInfo));
            return this.createAttribut(Parent, NodeName, Name, buf.ToString());
        }
        /// <summary>
        /// Writes "Width;Height", e.g. Size(640, 480) becomes "640;480".
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Size Wert)
        {
            System.Text.StringBuilder buf = new StringBuilder(20);
            buf.Append(Wert.Width.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.Height.ToString(Support.Konstanten.NumberFormatInfo));
            return this.createAttribut(Parent, NodeName, Name, buf.ToString());
        }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.SizeF Wert)
        {
            System.Text.StringBuilder buf = new StringBuilder(20);
            buf.Append(Wert.Width.ToString(Support.Konstanten.NumberFormatInfo));
            buf.Append(';');
            buf.Append(Wert.Height.ToString(Support.Konstanten.NumberFormatInfo));
            return this.createAttribut(Parent, NodeName, Name, buf.ToString());
        }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.SolidBrush Wert)
        {
            if (Wert != null)
                return this.createAttribut(Parent, NodeName, Name, StringConverter.BrushConv.SerializeSolidBrush(Wert, '°'));
            return null;
        }
        /// <summary>
        /// A texture brush is serialized with two separator characters and, like Brush, without a
        /// null test here.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.TextureBrush Wert) { return this.createAttribut(Parent, NodeName, Name, StringConverter.BrushConv.SerializeTextureBrush(Wert, '°', '~')); }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, short Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, int Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, long Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, sbyte Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, float Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        /// <summary>
        /// Every other overload ends here. It creates an element named NodeName with attributes Bez
        /// = Name and Wert = the text, appends it under Parent, and returns it or null.
        /// </summary>
        protected internal XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, string Wert)
        {
            XmlNode AttributeNode = null;
            // If any argument is null, nothing is appended and null is returned; empty strings
            // pass this test, so Wert="" is a valid result.
            if (Parent != null && NodeName != null && Name != null && Wert != null)
                try
                {
                    // CreateElement throws for a name that is not a valid XML name, such as an
                    // empty string or one containing a space; the catch below turns that into
                    // null.
                    AttributeNode = this.doc.CreateElement(NodeName);
                    // Characters such as <, & and quotes in the name or value are escaped by the
                    // XML writer when the document is saved, so any text may be stored.
                    XmlAttribute attr = this.doc.CreateAttribute("Bez");
                    attr.Value = Name;
                    AttributeNode.Attributes.Append(attr);
                    attr = this.doc.CreateAttribute("Wert");
                    attr.Value = Wert;
                    AttributeNode.Attributes.Append(attr);
                    // Appended as the last child, so children appear in call order. Writing the
                    // same name twice adds a second element rather than replacing the first.
                    Parent.AppendChild(AttributeNode);
                }
                catch { AttributeNode = null; }
            return AttributeNode;
        }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, ushort Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, uint Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, ulong Wert) { return this.createAttribut(Parent, NodeName, Name, Wert.ToString(Support.Konstanten.NumberFormatInfo)); }
        /// <summary>
        /// The bytes are passed through Support.Base64.encode and the result is turned into text by
        /// ByteArrayToString. A null array returns null; an empty array is still written.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, byte[] Wert)
        {
            if (Wert != null)
                return this.createAttribut(Parent, NodeName, Name, Support.Base64.ByteArrayToString(Support.Base64.encode(Wert)));
            return null;
        }
        /// <summary>
        /// Writes each point as "X;Y" and separates points with '~': [(1,2),(3,4)] becomes
        /// "1;2~3;4". A null array writes nothing; an empty array writes an empty Wert.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, System.Drawing.Point[] Wert)
        {
            if (Wert == null)
                return null;
            System.Text.StringBuilder buf = new StringBuilder(100);
            foreach (System.Drawing.Point point in Wert)
            {
                buf.Append(point.X.ToString(Support.Konstanten.NumberFormatInfo));
                buf.Append(';');
                buf.Append(point.Y.ToString(Support.Konstanten.NumberFormatInfo));
                buf.Append('~');
            }
            if (buf.Length > 0)
                buf.Remove(buf.Length - 1, 1);
            return this.createAttribut(Parent, NodeName, Name, buf.ToString());
        }
        /// <summary>
        /// Same layout as the StringCollection overload: each entry is encoded and the entries are
        /// joined with '~', with no trailing separator.
        /// </summary>
        protected XmlNode createAttribut(XmlNode Parent, string NodeName, string Name, string[] Wert)
        {
            if (Wert == null)
                return null;
            System.Text.StringBuilder buf = new StringBuilder(500);
            foreach (string str in Wert)
            {
                buf.Append(Support.Base64.encode(str));
                buf.Append('~');
            }
            if (buf.Length > 0)
                buf.Remove(buf.Length - 1, 1);
            return this.createAttribut(Parent, NodeName, Name, buf.ToString());
        }
    }
	/// <summary>
	/// Serialisierer für Menü-Objekte
	/// </summary>
	public class MenuSerializer : DRAVOVIK.Serializer.Serializer
	{
		/// <summary>
		/// Konstruktor für den Menü-Serialisierer. Legt ein Element "Menu" an und
		/// vermerkt den Klassennamen des Menüs im Attribut "Class".
		/// </summary>
		/// <param name="Parent">Das Elternelement. Ausgangselement für die Schreiboperation</param>
		/// <param name="Menu">Das zu serialisierende Objekt</param>
		public MenuSerializer(System.Xml.XmlNode Parent, System.Windows.Forms.Menu Menu)
			: this(Parent, Menu, "Menu")
		{ }
		/// <summary>
		/// The base constructor creates and appends the element named ElementName; this constructor
		/// then sets Class to the runtime type's short Name, without namespace, e.g. "MainMenu" for
		/// a MainMenu instance.
		/// </summary>
		protected MenuSerializer(System.Xml.XmlNode Parent, System.Windows.Forms.Menu Menu, string ElementName) :
			base(Parent, ElementName)
		{
			// The attribute is created by the document the base constructor resolved, so it can be
			// attached to nodElement.
			System.Xml.XmlAttribute attr = doc.CreateAttribute("Class");
			attr.Value = Menu.GetType().Name;

			nodElement.Attributes.Append(attr);
		}
	}

	/// <summary>
	/// Serialisierer für Menüeinträge
	/// </summary>
	public class MenuItemSerializer : MenuSerializer
	{
		/// <summary>
		/// Child element "Attribs" of Item. The inherited overloads without a Parent argument still
		/// write into the Item element itself; values go into Attribs only when this node is passed
		/// as Parent, which only code inside this class can do because the field is private.
		/// </summary>
		private System.Xml.XmlNode nodAttribs;
		/// <summary>
		/// Konstruktor für den Menüeintrag-Serialisierer. Legt ein Element "Item" mit
		/// einem Unterelement "Attribs" an.
		/// </summary>
		/// <param name="Parent">Das Elternelement. Ausgangselement für die Schreiboperation</param>
		/// <param name="MenuItem">Das zu serialisierende Objekt</param>
		public MenuItemSerializer(System.Xml.XmlNode Parent, System.Windows.Forms.Menu MenuItem)
			: base(Parent, MenuItem, "Item")
		{
			// Created after the base constructors have run, so the output starts as an Item
			// element with its Class attribute and an empty Attribs child.
			nodAttribs = doc.CreateElement("Attribs");
			nodElement.AppendChild(nodAttribs);
		}
	}
	/// <summary>
	/// Serialisierer für ITSTESerializable-Objekte.
	/// </summary>
	public class DRAVOVIKSerializableSerializer : DRAVOVIK.Serializer.Serializer
	{
		/// <summary>
		/// The object passed to the constructor, exposed read-only through the Serializable
		/// property.
		/// </summary>
		private ITSTESerializable serializable;

		/// <summary>Serialisierer für serialisierbare Objekte</summary>
		/// <param name="Parent">Übergeordneter Knoten im XML-Baum</param>
		/// <param name="Serializable">Das Objekt das serialisiert werden soll</param>
		public DRAVOVIKSerializableSerializer(System.Xml.XmlNode Parent, ITSTESerializable Serializable) : 
				this(Parent, "DRAVOVIKSerializable", Serializable)
			{}

		/// <summary>
		/// Lets derived types and callers in the same assembly choose the element name instead of
		/// "DRAVOVIKSerializable".
		/// </summary>
		protected internal DRAVOVIKSerializableSerializer(System.Xml.XmlNode Parent, string NodeName, ITSTESerializable Serializable) : 
			base(Parent, NodeName, Serializable)
		{
			// Stored after the base constructor has already written the Class attribute from this
			// object.
			this.serializable = Serializable;
		}

		/// <summary>
		/// Hinzufügen eines Attributes zum Elternknoten
		/// </summary>
		/// <param name="Name">Name des Attributes</param>
		/// <param name="Wert">Wert des Attributes</param>
		/// <returns>True wenn alles geklappt hat</returns>
		#region addAttribut-Methoden
		public virtual bool addAttribut(string Name, bool Wert)
		{
			// Each addAttribut forwards to the createAttribut overload without a Parent, so the
			// value lands under nodElement as an Attrib element. It returns true exactly when a
			// node came back; false covers null values and caught failures alike. DashCap,
			// DashStyle, StringCollection and nested objects have no overload here, and hatch or
			// gradient brushes passed here go through the Brush overload.
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, byte Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, char Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, decimal Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, double Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Brush Wert)
		{
			// A SolidBrush or TextureBrush argument binds to its own more specific overload below;
			// an argument of static type Brush always comes here.
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Color Wert)
		{
			// A Color is a value type and never null, so false here can only mean the write itself
			// failed.
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.ContentAlignment Wert)
		{
			// The numeric code written is the one from the alignment table in the base class, not
			// the enum's own value.
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Font Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Icon Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Image Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Pen Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Point Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.PointF Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Rectangle Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.RectangleF Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Size Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.SizeF Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.SolidBrush Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.TextureBrush Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, short Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, int Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, long Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, sbyte Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, float Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		/// <summary>
		/// Null gives false; an empty string gives true and writes Wert="".
		/// </summary>
		public virtual bool addAttribut(string Name, string Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, ushort Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, uint Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, ulong Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, byte[] Wert)
		{
			// Null gives false; an empty array still produces an element.
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Point[] Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, string[] Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		#endregion

		/// <summary>
		/// Zugriff auf das Serialisierbare Objekt
		/// </summary>
		protected ITSTESerializable Serializable
		{
			// Returns the reference given to the constructor; there is no setter, so derived types
			// cannot replace the object.
			get{ return serializable; }
		}
	}
}
