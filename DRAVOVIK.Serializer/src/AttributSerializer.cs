/*
 * Builds a standalone XML page document with a versioned Seite root, collects typed values into an
 * Attribs element under that root, and writes the whole document either to a stream, writer or
 * file, or into an attribute of another serializer. The static create builds the document and then
 * runs the private constructor, which adds the Panel element plus Attribs and Scripts elements.
 * The two-argument create also stores a parent serializer and an attribute name. The parameterless
 * Save and the finalizer both pass these two fields to Save(Serializer, String).
 */
using System;
using DRAVOVIK.Serializer.Support;
using Point = System.Drawing.Point;
using System.Xml;
using System.IO;
using System.Collections.Specialized;

namespace DRAVOVIK.Serializer
{
  public class AttributSerializer : Serializer
  {
    /// <summary>
    /// Attribute name used on the parent when embedding. It stays null unless the two-argument
    /// create sets it, and a null or empty value makes every embedding call do nothing.
    /// </summary>
    String AttributsName;
    /// <summary>
    /// Target of every addAttribut overload: the Attribs element appended to the root, not the one
    /// appended to nodElement.
    /// </summary>
    XmlNode nodAttribs;
    XmlNode nodRoot;
    XmlNode nodScripts;
    /// <summary>
    /// Serializer that receives the encoded document. It stays null unless the two-argument create
    /// sets it.
    /// </summary>
    Serializer ParentSerializer;

    private AttributSerializer(XmlNode Parent, String ElementName)
      : base(Parent, ElementName)
    {
      // When reached through create, Parent is the Seite root. The second Attribs and the Scripts
      // element below therefore go onto the root, while the first Attribs and the Class attribute
      // go onto nodElement.
      nodRoot = Parent;
      XmlNode xNode = doc.CreateElement("Attribs");
      nodElement.AppendChild(xNode);

      // The Class attribute is appended with no value assigned.
      XmlAttribute xAttr = doc.CreateAttribute("Class");
      nodElement.Attributes.Append(xAttr);

      nodAttribs = doc.CreateElement("Attribs");
      nodRoot.AppendChild(nodAttribs);

      nodScripts = doc.CreateElement("Scripts");
      nodRoot.AppendChild(nodScripts);
    }

    /// <summary>
    /// Hands the value to the base createAttribut with nodAttribs as the target and turns the
    /// result into a bool: false when it returns null, true otherwise. Every overload below follows
    /// the same pattern and differs only in the value type picked by overload resolution.
    /// </summary>
    public bool addAttribut(String Name, ITSTESerializable Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }

    public bool addAttribut(String Name, Boolean Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Byte Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Char Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Collections.Specialized.StringCollection Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Decimal Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Double Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Brush Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Color Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.ContentAlignment Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Drawing2D.DashCap Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Drawing2D.DashStyle Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Drawing2D.HatchBrush Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Drawing2D.LinearGradientBrush Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Drawing2D.PathGradientBrush Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Font Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Icon Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Image Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Pen Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Point Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.PointF Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Rectangle Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.RectangleF Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.Size Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.SolidBrush Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, System.Drawing.TextureBrush Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Int16 Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Int32 Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Int64 Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, SByte Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Single Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, String Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, UInt16 Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, UInt32 Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, UInt64 Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, Byte[] Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    /// <summary>
    /// Point here is System.Drawing.Point, through the alias in the using directives.
    /// </summary>
    public bool addAttribut(String Name, Point[] Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }
    public bool addAttribut(String Name, String[] Wert)
    {
      return null == createAttribut(nodAttribs, Name, Wert) ? false : true;
    }

    public static AttributSerializer create()
    {
      try
      {
        // Any exception while building the document or running the constructor is caught below and
        // turns into a null result, so callers must check for null.
        XmlDocument doc = new XmlDocument();
        // Declares version 1.0, the UTF-8 encoding name and standalone="no".
        XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.BodyName, "no");
        doc.AppendChild(xmldecl);



        XmlElement RootElement = doc.CreateElement("Seite");

        const String xsi = "http://www.w3.org/2001/XMLSchema-instance";   
        const String xmlns = "http://www.w3.org/2000/xmlns/";

        XmlAttribute xAttr;

        // Binds the xsd prefix to the schema-instance namespace. The next attribute is created in
        // that namespace with prefix xsd, so it is written under the declared prefix.
        xAttr = doc.CreateAttribute("xmlns", "xsd", xmlns);
        xAttr.Value = xsi;
        RootElement.SetAttributeNode(xAttr);

        xAttr = doc.CreateAttribute("xsd", "noNamespaceSchemaLocation", xsi);
        // The schema file name and the Version attribute both come from Versionen.Seite_V3, so
        // they stay in step.
        xAttr.Value = Versionen.Seite_V3 + ".xsd";
        RootElement.SetAttributeNode(xAttr);

        xAttr = doc.CreateAttribute("Version");
        xAttr.Value = Versionen.Seite_V3.ToString();
        RootElement.Attributes.Append(xAttr);

        doc.AppendChild(RootElement);

        // The root becomes Parent, and "Panel" is the element name passed to the base constructor.
        return new AttributSerializer(RootElement, "Panel");
      }
      catch (Exception)
      {
        return null;
      }
    }

	  /// <summary>
	  /// With a parent serializer and an attribute name set, the parameterless Save embeds this
	  /// document into that parent, and the finalizer does so when no Save has.
	  /// </summary>
	  public static AttributSerializer create(Serializer serializer, String Attribut)
	  {
      // A null from create is passed through unchanged. The parent and the attribute name are
      // stored only on success.
      AttributSerializer aSerializer = AttributSerializer.create();
      if(aSerializer != null)
      {
        aSerializer.ParentSerializer = serializer;
        aSerializer.AttributsName = Attribut;
      }
      return aSerializer;
	  }

    /// <summary>
    /// Embeds the document at finalization when no Save has done so. An error is dropped here,
    /// because the finalizer thread has no caller to report it to.
    /// </summary>
    ~AttributSerializer()
    {
      try
      {
        // If the fields were never set, the guard in the called overload makes this a no-op.
        Save(ParentSerializer, AttributsName);
      }
      catch
      {
      }
    }

    public void Save()
    {
      // Does nothing when the serializer was created without a parent or name, but still
      // suppresses the finalizer.
      Save(ParentSerializer, AttributsName);
      // Embedded now, so the finalizer does not embed it a second time.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// These four overloads write the document as it is and leave the finalizer registered. With a
    /// parent set, the document is therefore still embedded at finalization.
    /// </summary>
    public void Save(Stream OutStream)
    {
      doc.Save(OutStream);
    }

    public void Save(TextWriter textWriter)
    {
      doc.Save(textWriter);
    }

    public void Save(String FileName)
    {
      doc.Save(FileName);
    }

    public void Save(XmlWriter xmlWriter)
    {
      doc.Save(xmlWriter);
    }

    public void Save(Serializer serializer, String Attribut)
    {
      // A null parent, a null name or an empty name ends the call with nothing written.
      if (serializer != null && Attribut != null && !Attribut.Equals(""))
      {
        System.IO.MemoryStream memStream = new System.IO.MemoryStream();
        // The full document, declaration included, is written to memory. ToArray returns all
        // written bytes regardless of the stream position, so no rewind is needed.
        doc.Save(memStream);
        memStream.Flush();
        
        XmlNode xnPanel = null;
        // Takes the first element child of the parent's nodElement. Text, comment and other node
        // types are skipped.
        foreach (XmlNode node in serializer.nodElement.ChildNodes)
        {
          if (node.NodeType.Equals(XmlNodeType.Element) )
          {
            xnPanel = node;
            break;
          }
        }

        // If an element child was found, the attribute goes there; otherwise the parent's
        // two-argument createAttribut picks the target. In both cases the value is the bytes
        // encoded by the Base64 helper and turned into a string.
        if (xnPanel != null)
          serializer.createAttribut(xnPanel, Attribut, Base64.ByteArrayToString(Base64.encode(memStream.ToArray())));
        else
          serializer.createAttribut(Attribut, Base64.ByteArrayToString(Base64.encode(memStream.ToArray())));
      }
    }
  }
}
