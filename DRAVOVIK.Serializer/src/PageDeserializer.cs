/*
 * Opens a saved page, validates it against an XSD schema and rebuilds its root panel with the
 * inherited control logic. openPage reads the XML, finds the schema named in the root element, and
 * createPageDeserializer loads that schema from an embedded resource or from a file before handing
 * the validated "Panel" node to the constructor. The constructor checks the root's child sections,
 * loads the image lists first and only then deserializes the panel, so controls can look up image
 * lists by ID through getImagelistHandler. Page-level attributes from the "Attribs" section are
 * read through the overloads with the AttribSeite flag, and scripts are indexed lazily by name
 * from the "Scripts" section.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.Support;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Xml.Schema;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DRAVOVIK.Serializer
{
  public class PageDeserializer : CtrlDeserializer
  {
    /// <summary>
    /// Built on first use of ScriptNamen; maps a script name to its Script node.
    /// </summary>
    private Hashtable htScriptNodes;
    private ListDictionary ImageLists;
    private XmlNode nodAttribs, nodImageLists, nodRoot, nodScripts;

		internal PageDeserializer(XmlNode nodPanel,ITSTESerializableCreatedHandler Handler):base(nodPanel, "Panel",Handler)
		{
      ImageLists = new ListDictionary();
      // Replaces the lookup before Deserialize runs, so every control in this page, including
      // nested ones, resolves image lists from this page's table.
      getImagelist  = new Deserializer.getIL(this.getImagelistHandler);      
      string Messages = "Der Node hat den falschen Namen";
      nodRoot = nodData.OwnerDocument.DocumentElement;
      if(nodRoot.Name.Equals("Seite"))
      {
        // Each section adds its own bit: ImageLists 1, Panel 2, Attribs 4, Scripts 8. Panel,
        // Attribs and Scripts give 14 and pass; with ImageLists too the total is 15; without
        // Scripts it is 7 and the constructor throws.
        int check=0;
        foreach(XmlNode nod in nodRoot.ChildNodes)
        {
          if(nod.NodeType.Equals(XmlNodeType.Element))
          {   
            if(nod.Name.Equals("ImageLists"))    	{check +=   1; nodImageLists = nod;}
            else 
              if(nod.Name.Equals("Panel"))        {check +=   2;}
            else 
              if(nod.Name.Equals("Attribs"))      {check +=   4; nodAttribs = nod;}
            else 
              if(nod.Name.Equals("Scripts"))      {check +=   8; nodScripts = nod;}
          }
        }
				Messages = "Mindestens ein benötigter Child-Node ist nicht vorhanden.";
        if(check>= (   2+4+8))
        {
          // Image lists must exist before Deserialize, since controls ask getImagelistHandler for
          // them while they are built.
          DeserializeILs();
          this.Deserialize();
        }
        else
        {
          nodAttribs = null;
          nodScripts = null;
          nodImageLists = null;
          ImageLists = null;
          getImagelist = null;
          throw new ArgumentException("Der Aufbau des Parameters entspricht nicht den Vorgaben."+Messages,"nodPanel");
        }
      }
      else
      {
        throw new ArgumentException("Der Aufbau des Parameters entspricht nicht den Vorgaben."+Messages,"nodPanel");
      }
		}
    
    /// <summary>
    /// Returns null without validating when either argument is null; a missing schema file raises
    /// an IOException to the caller, which openPage(string) uses to try a file path next.
    /// </summary>
    private static PageDeserializer createPageDeserializer(Stream XML, string XSD_Datei, ITSTESerializableCreatedHandler Handler)
    {
    	PageDeserializer result = null;
      if((XML==null)|(XSD_Datei==null))
        return result;
      Stream XSDStream=null;
      try
      {
    	  XSDStream = typeof(PageDeserializer).Assembly.GetManifestResourceStream(XSD_Datei);
      }
      catch(Exception exc)
      {
        exc.GetType();
      }
      // A lookup that throws, or a missing resource (null without throwing), falls back to the file.
      if(XSDStream==null)
        XSDStream = new FileStream(XSD_Datei, FileMode.Open);
      // The schema stream is fully read here, so it can be closed before the XML is parsed.
      XmlSchema schema = XmlSchema.Read(XSDStream, null);
      XSDStream.Flush();
      XSDStream.Close();
      XmlReaderSettings settings = new XmlReaderSettings();
      settings.Schemas.Add(schema); 
      settings.ValidationType = ValidationType.Schema; 
      // The reader validates while loading, so a document that breaks the schema throws from Load
      // and leaves this method.
      XmlReader Rdr = XmlReader.Create(XML, settings); 
      XmlDocument doc=new XmlDocument();
      doc.Load(Rdr);
      Rdr.Close();
      XmlNode nod;
      try
      {
        // Any failure while building the page, such as a missing Panel node or missing sections,
        // is shown in a message box and returns null instead of throwing.
        nod = doc.DocumentElement.SelectSingleNode("Panel");
        result = new PageDeserializer(nod,Handler);
      }
      catch(Exception exc)
      {
        MessageBox.Show(exc.Message,exc.GetType().Name);
        result = null;
      }
      return result;
    }
    public ISerializableScript createScript(string ScriptName)
    {
      return createScriptDS(ScriptName).Script;
    }
    /// <summary>
    /// Reading ScriptNamen builds the name table when it does not exist yet; the value itself is
    /// not needed. An unknown name gives a null node to the script deserializer.
    /// </summary>
    public ScriptDeserializer createScriptDS(string ScriptName)
    {
      if(htScriptNodes==null)
        ScriptNamen.GetType();
      return new ScriptDeserializer((XmlNode) htScriptNodes[ScriptName], registeredITSTESerializableCreatedHandler);
    }
    
    /// <summary>
    /// A list whose element lacks an ID or whose image data cannot be read is skipped, and because
    /// Add throws on a duplicate ID, the first list with a given ID is kept.
    /// </summary>
    private void DeserializeILs()
    {
      if(nodImageLists!=null)
      {
        ImageLists = new ListDictionary();
        foreach(XmlNode nod in nodImageLists.SelectNodes("IL"))
        {
          if(nod.NodeType.Equals(XmlNodeType.Element))
          {
            try
            {
              string ILName = nod.Attributes.GetNamedItem("ID").Value;
              ImageList IL = new ImageList();
              if(existsAttrib(nod, "Attrib", "images"))
              {
                // The image data is stored as bytes in the "images" attribute and read back as an
                // ImageListStreamer; a list without that attribute is kept empty.
                MemoryStream ms = new MemoryStream(toByteArray(nod, "Attrib", "images"));
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new ImageListStreamerBinder();
                IL.ImageStream = bf.Deserialize(ms) as ImageListStreamer;
                ms.Close();
              }
              ImageLists.Add(ILName, IL);
            }
            catch(Exception exc)
            {
              exc.GetType();
            }
          }
        }
      }
    }

    /// <summary>
    /// Lets the formatter bind only to ImageListStreamer and throws for any other type name in the
    /// stream.
    /// </summary>
    private sealed class ImageListStreamerBinder : SerializationBinder
    {
      public override Type BindToType(string assemblyName, string typeName)
      {
        if(typeName == typeof(ImageListStreamer).FullName)
          return typeof(ImageListStreamer);
        throw new SerializationException("Unerwarteter Typ: " + typeName);
      }
    }

    /// <summary>
    /// With AttribSeite true the name is looked up in the page-level Attribs section, otherwise in
    /// this panel's own attributes; the typed getters below follow the same rule.
    /// </summary>
    public bool existsAttribut(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return existsAttrib(nodAttribs,Name);
      else
        return base.existsAttrib(Name);
    }

    /// <summary>
    /// Collects the "Bez" value of each Attrib element in the page-level section, in document
    /// order.
    /// </summary>
    public System.Collections.Specialized.StringCollection getAttributNames()
    {
      StringCollection Result = new StringCollection();
      foreach(XmlNode nod in nodAttribs.SelectNodes("Attrib"))
      {
        if(nod.NodeType.Equals(XmlNodeType.Element))
          Result.Add(nod.Attributes.GetNamedItem("Bez").Value);
      }
      return Result;
    }

    public bool getBool(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toBool(nodAttribs, Name);
      else
        return base.getBool(Name);
    }

    public byte getByte(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toByte(nodAttribs, Name);
      else
        return base.getByte(Name);
    }

    public char getChar(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toChar(nodAttribs, Name);
      else
        return base.getChar(Name);
    }

    public decimal getDecimal(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toDecimal(nodAttribs, Name);
      else
        return base.getDecimal(Name);
    }

    public double getDouble(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toDouble(nodAttribs, Name);
      else
        return base.getDouble(Name);
    }

    public float getFloat(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toFloat(nodAttribs, Name);
      else
        return base.getFloat(Name);
    }
    /// <summary>
    /// Returns null for an unknown ID, and also for a null ID, where the dictionary throws and the
    /// catch returns null.
    /// </summary>
    internal ImageList getImagelistHandler(string ilSerializerName)
    {
      try {return ImageLists[ilSerializerName] as ImageList;}
      catch (Exception exc)
      {
        exc.GetType();
        return null;
      }
    }

    public int getInt(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toInt(nodAttribs, Name);
      else
        return base.getInt(Name);
    }

    public long getLong(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toLong(nodAttribs, Name);
      else
        return base.getLong(Name);
    }

    public sbyte getSByte(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toSByte(nodAttribs, Name);
      else
        return base.getSByte(Name);
    }

    public short getShort(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toShort(nodAttribs, Name);
      else
        return base.getShort(Name);
    }

    public string getString(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toString(nodAttribs, Name);
      else
        return base.getString(Name);
    }

    public uint getUInt(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toUInt(nodAttribs, Name);
      else
        return base.getUInt(Name);
    }

    public ulong getULong(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toULong(nodAttribs, Name);
      else
        return base.getULong(Name);
    }

    public ushort getUShort(string Name, bool AttribSeite)
    {
      if(AttribSeite)
        return toUShort(nodAttribs, Name);
      else
        return base.getUShort(Name);
    }

    
    public static PageDeserializer openPage(Stream inStream)
    {
    	return openPage(inStream,null);
    }
    public static PageDeserializer openPage(string FileName)
    {
    	return openPage(FileName,null);
    }
    public static PageDeserializer openPage(XmlReader Reader)
    {
    	return openPage(Reader,null);
    }
    /// <summary>
    /// External resolution is switched off on the reader, so referenced external resources are not
    /// loaded while reading the document.
    /// </summary>
    public static PageDeserializer openPage(Stream inStream,ITSTESerializableCreatedHandler Handler)
    {
      XmlTextReader Reader = new XmlTextReader (inStream);
      Reader.XmlResolver = null;
      return openPage(Reader, Handler);
    }
    /// <summary>
    /// If the reader path throws, the file is loaded again and tried against each Versionen name in
    /// turn, first as an embedded schema and, after an IOException, as an .xsd file next to the XML
    /// file. The first non-null result wins. A null result without an exception does not start this
    /// fallback.
    /// </summary>
    public static PageDeserializer openPage(string FileName,ITSTESerializableCreatedHandler Handler)
    {
    	PageDeserializer result = null;
      try
      {
        XmlTextReader Reader = new XmlTextReader (FileName);
        Reader.XmlResolver = null;
        result = openPage(Reader, Handler);
      }
      catch(Exception exc)
      {
        exc.GetType();
        MemoryStream ms = null;
        try
        {
          ms = new MemoryStream();
          XmlDocument doc = new XmlDocument();
          doc.XmlResolver = null;
          doc.Load(FileName);
          doc.Save(ms);
          doc = null;
          string path = System.IO.Path.GetDirectoryName(FileName);
          foreach(string Version in Enum.GetNames(typeof(Versionen)))
          {
            try
            {
              // The same in-memory copy is used for every attempt, so it is rewound before each
              // one.
              ms.Seek(0,SeekOrigin.Begin);
					    result = createPageDeserializer(ms, "DRAVOVIK.Serializer.Schemata." + Version+".xsd", Handler);
            }
            catch(IOException exc2)
            {
              exc2.GetType();
              try
              {
                ms.Seek(0,SeekOrigin.Begin);
    					  result = createPageDeserializer(ms, System.IO.Path.Combine(path, Version)+".xsd",Handler);
              }
              catch {}
            }
            catch(Exception exc3)
            {
              exc3.GetType();
            }
            if(result!=null)
              return result;
          }
          return result;
        }
        catch(Exception exc4)
        {
          exc4.GetType();
          ms = null;
        }
      }
      return result;
    }
    /// <summary>
    /// The root's "xsd:noNamespaceSchemaLocation" value X becomes the resource name
    /// "DRAVOVIK.Serializer.Schemata.X". If loading fails, ms stays null and null is returned; if
    /// only the attribute is missing, filetype stays null and the name becomes just the prefix,
    /// which then fails as a file lookup.
    /// </summary>
    public static PageDeserializer openPage(XmlReader Reader,ITSTESerializableCreatedHandler Handler)
    {
      string filetype = null;
      MemoryStream ms=null;
      try
      {
			  XmlDocument doc = new XmlDocument();
			  doc.Load(Reader);
        ms = new MemoryStream();
        doc.Save(ms);
        ms.Seek(0,SeekOrigin.Begin);
        Reader.Close();
        filetype = doc.DocumentElement.Attributes.GetNamedItem("xsd:noNamespaceSchemaLocation").Value;
        doc = null;
      }
      catch(Exception exc)
      {
        exc.GetType();
      }
			return createPageDeserializer(ms, "DRAVOVIK.Serializer.Schemata."+filetype, Handler);
    }

    public override string[] knownAttributes
    {
      get
      {
        return knowAttribs();
      }
    }

    public string[] knownSiteAttributes
    {
      get
      {
        return knowAttribs(nodAttribs);
      }
    }

    
    /// <summary>
    /// On first access every Script element is indexed by its Name attribute; a script without a
    /// name, or a repeated name, is skipped, so the first script with a name wins.
    /// </summary>
    public string[] ScriptNamen
    {
      get
      {
        if(htScriptNodes==null)
        {
          XmlNodeList nodl = nodScripts.SelectNodes("Script");
          htScriptNodes = new Hashtable(nodl.Count+10);
          foreach(XmlNode nod in nodl)
          {
            try {htScriptNodes.Add(nod.Attributes.GetNamedItem("Name").Value, nod);}
            catch {}
          }
        }
        string[] result = new string[htScriptNodes.Count];
        htScriptNodes.Keys.CopyTo(result,0);
        return result;
      }
    }

  }
}
