/*
 * Registers object definitions, read either from an embedded resource whose name ends in "tfc.def"
 * or from exported *.tfc files, and groups them by their Gruppe attribute. Both sources are
 * checked against the embedded schema and handed to addObjekt. addObjekt finds or creates the
 * group's ObjektLoader in the static htGroups table and stores the object under its class name.
 * Selection flags set by importTFCs or setSelection decide which objects exportTFCs writes into
 * four type-specific files. The toolbox methods resolve each stored class name to a Type through
 * the assembly it came from.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Schema;

using System.Windows.Forms;

using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Serializer.ObjektLoader
{
	/// <summary>
	/// Each instance holds one group's objects in htObjekte, keyed by the Klasse attribute of the
	/// language node. Instances exist only in the static htGroups table and are created lazily by
	/// addObjekt.
	/// </summary>
	public class ObjektLoader
	{
		#region Public API

		/// <summary>
		/// importTFCs uses this as a search pattern. exportTFCs strips the leading '*' with
		/// Substring(1) to get the ".tfc" extension.
		/// </summary>
		public const String DefFilePattern = "*.tfc";

		/// <summary>
		/// addSourceFile matches resource names by suffix, and only the first matching resource of
		/// an assembly is parsed.
		/// </summary>
		public const String ResDefFile = "tfc.def";

		/// <summary>
		/// createXMLSettings reads this schema from this assembly's own manifest. Embedded
		/// definitions and imported files are both validated against it.
		/// </summary>
		public const String ResDefSchema = "DRAVOVIK.Serializer.Support.Ressourcen.tfc.xsd";

		#endregion

		/// <summary>
		/// Wraps one Objekt element: its parsed Typ, the Name of every language child, and in
		/// nodCSharp the child whose Name matches the current project language.
		/// </summary>
		class Objekt
		{
			public DRAVOVIK.Serializer.Support.ObjektTypen Typ;
			public XmlNode nodObjekt, nodCSharp;
			public Assembly DatafromAssembly;
			public bool isSelected = false;

			public StringCollection Sprachen = new StringCollection();

			internal Objekt(Assembly assembly, XmlNode nodObjekt)
			{
				ProjektSprachen Pj = ProjektSprachen.create();

				this.DatafromAssembly = assembly;
				this.nodObjekt = nodObjekt;

				// The enum match ignores case. A missing Typ attribute or an unknown value throws
				// here, and callers swallow that, so the object is skipped.
				this.Typ = (DRAVOVIK.Serializer.Support.ObjektTypen)Enum.Parse(typeof(DRAVOVIK.Serializer.Support.ObjektTypen), nodObjekt.Attributes.GetNamedItem("Typ").Value, true);

				foreach(XmlNode Knoten in this.nodObjekt.ChildNodes)
				{
					if(Knoten.NodeType.Equals(XmlNodeType.Element))
					{
						Sprachen.Add(Knoten.Attributes.GetNamedItem("Name").Value);
                        // If several children match, the last one wins. If none matches, nodCSharp
                        // stays null and add() throws when it reads Klasse.
                        if (Knoten.Attributes.GetNamedItem("Name").Value.ToUpper().Equals(Pj.TFCSprache.ToUpper()))
						{
							this.nodCSharp = Knoten;
						}
					}
				}
			}

			/// <summary>
			/// Assembly.GetType(string) returns null when the class is not in that assembly, so
			/// callers can receive null entries.
			/// </summary>
			internal Type CSharpType
			{
				get
				{
					return this.DatafromAssembly.GetType(this.nodCSharp.Attributes.GetNamedItem("Klasse").Value);
				}
			}
		}

		private String Gruppe;

		/// <summary>
		/// Shared by all static methods and mapping group name to loader. clearObjektLoader
		/// replaces it, which discards every group and selection flag.
		/// </summary>
		private static Hashtable htGroups = null;
		private Hashtable htObjekte = new Hashtable(20);

		public static readonly String[] DefaultSourceFilePattern = new String[] {"*.dll", "*.exe"};

		/// <summary>
		/// Guarantees htGroups and XMLReaderSettings exist before any static call. The schema
		/// resource is therefore read during type initialization.
		/// </summary>
		static ObjektLoader()
		{
			clearObjektLoader();
		}

		private ObjektLoader(String GruppenName)
		{
			this.Gruppe = GruppenName;
		}

		/// <summary>
		/// Rebuilds an element inside doc, because a node owned by another XmlDocument cannot be
		/// appended directly. Only attributes and element children are copied, recursively. Text
		/// and comment nodes are dropped.
		/// </summary>
		private static XmlNode adaptNode(XmlDocument doc, XmlNode nod)
		{
			XmlNode newNode = doc.CreateElement(nod.Name);

			XmlAttribute newAttr;
			foreach(XmlNode Knoten in nod.Attributes)
			{
				newAttr = doc.CreateAttribute(Knoten.Name);
				newAttr.Value = Knoten.Value;
				newNode.Attributes.Append(newAttr);
			}

			foreach(XmlNode Knoten in nod.ChildNodes)
			{
				if(Knoten.NodeType.Equals(XmlNodeType.Element))
				{ 
					newNode.AppendChild(adaptNode(doc, Knoten));
				}
			}

			return newNode;
		}

		private Objekt add(Assembly assembly, XmlNode nodObjekt)
		{
			Objekt objekt = new Objekt(assembly, nodObjekt);
			// Hashtable.Add throws on a duplicate key, so a second definition of the same class in
			// the same group is rejected. The exception reaches the caller's catch.
			this.htObjekte.Add(objekt.nodCSharp.Attributes.GetNamedItem("Klasse").Value, objekt);

			return objekt;
		}

		/// <summary>
		/// A missing Gruppe attribute makes GetNamedItem return null, and the
		/// NullReferenceException is swallowed, leaving the object in "Default".
		/// </summary>
		private static Objekt addObjekt(Assembly assembly, XmlNode nodObjekt)
		{
			String strGroup = "Default";
			try
			{
				strGroup = nodObjekt.Attributes.GetNamedItem("Gruppe").Value;
			}
			catch{};

			ObjektLoader loader = (ObjektLoader)htGroups[strGroup];
			if(loader == null)
			{
				try
				{
					loader = new ObjektLoader(strGroup);
					htGroups[strGroup] = loader;
				}
				catch{};
			}

			return loader.add(assembly, nodObjekt);
		}

		/// <summary>
		/// Returns false if the file is missing, cannot be loaded as an assembly, has no matching
		/// resource, or contributes no new object.
		/// </summary>
		public static bool addSourceFile(String Datei)
		{
			bool rv = false;
			if(File.Exists(Datei))
			{
				try
				{
					Assembly assembly = Assembly.LoadFrom(Datei);

					foreach(String Fundstelle in assembly.GetManifestResourceNames())
					{
						if(Fundstelle.EndsWith(ResDefFile))
						{
							// parseRessource returns true when at least one object was added,
							// which is what scanDir counts.
							rv = parseRessource(assembly, assembly.GetManifestResourceStream(Fundstelle));
							break;
						}
					}
				}
				catch
				{
					rv = false;
				}
			}

			return rv;
		}

		/// <summary>
		/// Also rereads the schema, so reader settings are rebuilt together with the empty group
		/// table.
		/// </summary>
		public static void clearObjektLoader()
		{
			htGroups = new Hashtable();
			XMLReaderSettings = createXMLSettings();
		}

		/// <summary>
		/// Creates an empty export document: a "tfc" root carrying a schema-location attribute for
		/// "tfc.xsd", then a Version element.
		/// </summary>
		private static XmlDocument createTFCDoc()
		{
			XmlDocument doc = new XmlDocument();
			
			XmlDeclaration newXmlDec = doc.CreateXmlDeclaration("1.0",System.Text.Encoding.Unicode.BodyName,"no");
			
			doc.AppendChild(newXmlDec);

			XmlElement root = doc.CreateElement("tfc");

			String XSISchemaURI = "http://www.w3.org/2001/XMLSchema-instance";
			String XmlnsSchemaURI = "http://www.w3.org/2000/xmlns/";

			XmlAttribute newXSIAttribute = doc.CreateAttribute("xmlns", "xsd", XmlnsSchemaURI);
			newXSIAttribute.Value = XSISchemaURI;
			root.SetAttributeNode(newXSIAttribute);
			newXSIAttribute = doc.CreateAttribute("xsd", "noNamespaceSchemaLocation", XSISchemaURI);
			newXSIAttribute.Value = "tfc.xsd";
			root.SetAttributeNode(newXSIAttribute);

			doc.AppendChild(root);

			XmlNode Knoten = doc.CreateElement("Version");
			// Version is the root's first child. The read loops in importTFCs and parseRessource
			// start from FirstChild.NextSibling, so this element is passed over when files are
			// read back.
			Knoten.InnerText = "1";
			root.AppendChild(Knoten);
			
			return doc;
		}

		/// <summary>
		/// No ValidationEventHandler is attached, so a schema violation throws during
		/// XmlDocument.Load. Callers catch this, and an invalid file or resource is then skipped as
		/// a whole.
		/// </summary>
		public static XmlReaderSettings createXMLSettings()
		{
			Stream StreamXmlSchema = typeof(ObjektLoader).Assembly.GetManifestResourceStream(ObjektLoader.ResDefSchema);
			XmlSchema CtrlXmlSchema = XmlSchema.Read(StreamXmlSchema, null);
			StreamXmlSchema.Flush();
			StreamXmlSchema.Close();

			XmlReaderSettings rv = new XmlReaderSettings();
			rv.Schemas.Add(CtrlXmlSchema);
			rv.ValidationType = ValidationType.Schema;

			return rv;
		}

		/// <summary>
		/// A null Sprachen keeps every language node, and AlleObjekte true ignores selection.
		/// Writes serial, cmd, ctrl and evnt files into ZielPfad. Returns false on any exception,
		/// which may come after some files were already saved.
		/// </summary>
		public static bool exportTFCs(String ZielPfad, String[] Sprachen, bool AlleObjekte)
		{

			StringCollection SelektierteSprachen = null;
			if(Sprachen != null)
			{
				SelektierteSprachen = new StringCollection();
				SelektierteSprachen.AddRange(Sprachen);
			}
			
			try
			{
				XmlDocument docSerial = createTFCDoc();
				XmlDocument docCmd = createTFCDoc();
				XmlDocument docCtrl = createTFCDoc();
				XmlDocument docEvnt = createTFCDoc();

				XmlNode nodSerials = docSerial.DocumentElement;
				XmlNode nodCmds = docCmd.DocumentElement;
				XmlNode nodCtrls = docCtrl.DocumentElement;
				XmlNode nodEvents = docEvnt.DocumentElement;

				foreach(ObjektLoader Container in htGroups.Values)
				{
					foreach(Objekt obj in Container.htObjekte.Values)
					{
						if(obj.isSelected || AlleObjekte)
						{
							// XmlNode.Clone copies deeply, so removing languages below does not
							// alter the stored definition.
							XmlNode nodObjekt = obj.nodObjekt.Clone();

							if(Sprachen != null)
							{
								// Iterates backwards because RemoveChild shrinks ChildNodes.
								// Example: children [de, en, fr] with selection {en}: n=2 removes
								// fr, n=1 keeps en, n=0 removes de. The indices of unvisited nodes
								// never shift.
								for(int n = nodObjekt.ChildNodes.Count - 1; n >= 0; n--)
								{
									XmlNode SprachNode = nodObjekt.ChildNodes[n];
									if(SprachNode.NodeType.Equals(XmlNodeType.Element) && !SelektierteSprachen.Contains(SprachNode.Attributes.GetNamedItem("Name").Value))
									{
										nodObjekt.RemoveChild(SprachNode);
									}
								}
							}

							switch(obj.Typ)
							{
								case ObjektTypen.DRAVOVIKSerializable:
								{
									nodSerials.AppendChild(adaptNode(docSerial, nodObjekt));
								}
									break;
								case ObjektTypen.Command:
								{
									nodCmds.AppendChild(adaptNode(docCmd, nodObjekt));
								}
									break;
								case ObjektTypen.Control:
								{
									nodCtrls.AppendChild(adaptNode(docCtrl, nodObjekt));
								}
									break;
								case ObjektTypen.Event:
								case ObjektTypen.EventManager:
								{
									nodEvents.AppendChild(adaptNode(docEvnt, nodObjekt));
								}
									break;
								// An object of any other type is copied into all four documents.
								default:
								{
									nodSerials.AppendChild(adaptNode(docSerial, nodObjekt));
									nodCmds.AppendChild(adaptNode(docCmd, nodObjekt));
									nodCtrls.AppendChild(adaptNode(docCtrl, nodObjekt));
									nodEvents.AppendChild(adaptNode(docEvnt, nodObjekt));
									break;
								}
							}

						}
					}
				}

				docSerial.Save(Path.Combine(ZielPfad, "serial" + ObjektLoader.DefFilePattern.Substring(1)));
				docCmd.Save(Path.Combine(ZielPfad, "cmd" + ObjektLoader.DefFilePattern.Substring(1)));
				docCtrl.Save(Path.Combine(ZielPfad, "ctrl" + ObjektLoader.DefFilePattern.Substring(1)));
				docEvnt.Save(Path.Combine(ZielPfad, "evnt" + ObjektLoader.DefFilePattern.Substring(1)));
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// The first group whose table contains the class name answers. An unknown name yields
		/// false.
		/// </summary>
		public static bool getSelection(String Klassenname)
		{
			foreach(ObjektLoader loader in htGroups.Values)
			{
				if(loader.htObjekte.ContainsKey(Klassenname))
				{
					return ((Objekt)loader.htObjekte[Klassenname]).isSelected;
				}
			}
			return false;
		}

		/// <summary>
		/// Collects per-group arrays and sizes the result exactly. Example: groups yielding 2 and 3
		/// items give length 5, copied at offsets 0 and 2. A group whose lookup throws is skipped.
		/// </summary>
		public static ToolboxItem[] getToolBoxItems(DRAVOVIK.Serializer.Support.ObjektTypen Typ)
		{
			ToolboxItem[] Rv = null;

			ArrayList list = new ArrayList(Groups.Count + 5);
			int i = 0;
			foreach(String Gruppe in Groups)
			{
				try
				{
                    ToolboxItem[] items = getToolBoxItems(Typ, Gruppe);
					if(items.Length > 0)
					{
						list.Add(items);
						i = i + items.Length;
					}
				}
				catch{}
			}

			Rv = new ToolboxItem[i];
			i = 0;
			foreach(ToolboxItem[] items in list)
			{
				try
				{
					items.CopyTo(Rv, i);
					i = i + items.Length;
				}
				catch{}
			}

			return Rv;
		}

		public static ToolboxItem[] getToolBoxItems(DRAVOVIK.Serializer.Support.ObjektTypen Typ, String Gruppe)
		{
			ToolboxItem[] Rv = new ToolboxItem[0];

			// An unknown group name casts null and throws on this call. The group-spanning
			// overload catches that.
			Type[] types = ((ObjektLoader)htGroups[Gruppe]).getTypes(Typ);
			Rv = new ToolboxItem[types.Length];
			for(int x = 0; x < types.Length; x++)
			{
				try
				{
					// If the ToolboxItem constructor throws, that slot stays null.
					Rv[x] = new ToolboxItem(types[x]);
				}
				catch{};
			}
			
			return Rv;
		}

		/// <summary>
		/// Get all types registered for the specified type.
		/// </summary>
		public Type[] getTypes(DRAVOVIK.Serializer.Support.ObjektTypen Typ)
		{
			Type[] Rv = null;

		    try
			{
			    ArrayList list = new ArrayList(this.htObjekte.Count);
                foreach(Objekt obj in this.htObjekte.Values)
                {
                    if(obj.Typ == Typ)
                    {
                        list.Add(obj.CSharpType);
                    }
                }
                Rv = new Type[list.Count];
                list.CopyTo(Rv, 0);
            }
            catch
            {
                // Any exception yields an empty array rather than a partial one.
                Rv = new Type[0];
            }
            
            return Rv;
        }

		/// <summary>
		/// Scans only the top level of SourcePfad. For each Objekt, loads the assembly named by the
		/// first language child matching the project language, registers the object and marks it
		/// selected. Failing files, objects or assemblies are skipped silently.
		/// </summary>
		public static void importTFCs(String SourcePfad)
		{
			ProjektSprachen TFCSprachen = ProjektSprachen.create();

            foreach(FileInfo File in new DirectoryInfo(SourcePfad).GetFiles(DefFilePattern))
			{
				Stream DateiStream = null;
				XmlReader XmlInstanzReader = null;
				try
				{
					DateiStream = File.OpenRead();
					XmlInstanzReader = XmlReader.Create(DateiStream, XMLReaderSettings);

					XmlDocument CtrlDoc = new XmlDocument();
					CtrlDoc.Load(XmlInstanzReader);

					XmlNode Knoten = CtrlDoc.DocumentElement.FirstChild;
					// A root with no children makes Knoten null here, and the outer catch ends
					// processing of that file.
					while((Knoten = Knoten.NextSibling) != null)
					{
						try
						{
							if(Knoten.NodeType.Equals(XmlNodeType.Element) && Knoten.Name.Equals("Objekt"))
							{
								Assembly assembly = null;

								foreach(XmlNode SprachKnoten in Knoten.ChildNodes)
								{
									try
									{
										if(SprachKnoten.NodeType.Equals(XmlNodeType.Element) && 
											SprachKnoten.Attributes.GetNamedItem("Name").Value.ToUpper().Equals(TFCSprachen.TFCSprache.ToUpper()))
										{
											assembly = Assembly.LoadFrom(Path.Combine(pfadersetzen(SprachKnoten.Attributes.GetNamedItem("DefaultPfad").Value), SprachKnoten.Attributes.GetNamedItem("DateiName").Value));
											break;
										}
									}
									catch{}
								}

								if(assembly != null)
								{
									// Marking the object selected means a later exportTFCs with
									// AlleObjekte false includes it.
									addObjekt(assembly, Knoten).isSelected = true;
								}
							}
						}
						catch{}
					}

					XmlInstanzReader.Close();
				}
				catch
				{
				}
				finally
				{
					if(XmlInstanzReader != null) XmlInstanzReader.Close();
					if(DateiStream != null) DateiStream.Close();
				}
			}
		}

		/// <summary>
		/// Static field initializers run before the static constructor body, so this null does not
		/// overwrite the settings built by clearObjektLoader.
		/// </summary>
		private static XmlReaderSettings XMLReaderSettings = null;
		/// <summary>
		/// Returns true once any addObjekt call succeeds. A resource whose objects are all
		/// duplicates or invalid returns false. XmlReaderSettings.CloseInput defaults to false, so
		/// ResStream is left open.
		/// </summary>
		private static bool parseRessource(Assembly assembly, Stream ResStream)
		{
			bool rv = false;
			XmlReader XmlInstanzReader = null;
			try
			{
				XmlInstanzReader = XmlReader.Create(ResStream, XMLReaderSettings);

				XmlDocument CtrlDoc = new XmlDocument();
				CtrlDoc.Load(XmlInstanzReader);

				XmlNode Knoten = CtrlDoc.DocumentElement.FirstChild;
				while((Knoten = Knoten.NextSibling) != null)
				{
					try
					{
						if(Knoten.NodeType.Equals(XmlNodeType.Element) && Knoten.Name.Equals("Objekt"))
						{
							addObjekt(assembly, Knoten);
							rv = true;
						}
					}
					catch{}
				}

				XmlInstanzReader.Close();
			}
			catch{}
			
			return rv;
		}

		/// <summary>
		/// Replaces "%System%" with the directory of the assembly that defines Int32 and "%App%"
		/// with the application's startup path. The match is case-sensitive.
		/// </summary>
		private static String pfadersetzen(String pfad)
		{
			return pfad.Replace("%System%", Path.GetDirectoryName(typeof(System.Int32).Assembly.Location)).Replace("%App%", Application.StartupPath);
		}

		public static int scanDir(String Pfad)
		{
			return scanDir(Pfad, DefaultSourceFilePattern);
		}

		/// <summary>
		/// Counts files that added at least one object, searching only the top directory. Scanning
		/// the same directory twice counts zero the second time, because every add is a rejected
		/// duplicate.
		/// </summary>
		public static int scanDir(String Pfad, String[] SourceFilePattern)
		{
			int Rv = 0;
			if(Directory.Exists(Pfad))
			{
				try
				{
					DirectoryInfo dirinfo = new DirectoryInfo(Pfad);
					foreach(String Pattern in SourceFilePattern)
					{
						foreach(FileInfo Datei in dirinfo.GetFiles(Pattern))
						{
							Rv = Rv + (addSourceFile(Datei.FullName) ? 1 : 0);
						}
					}
				}
				catch{}
			}

			return Rv;
		}

		/// <summary>
		/// Only the first group containing the class is updated. An unknown name is ignored.
		/// </summary>
		public static void setSelection(String Klassenname, bool Selection)
		{
			foreach(ObjektLoader loader in htGroups.Values)
			{
				if(loader.htObjekte.ContainsKey(Klassenname))
				{
					((Objekt)loader.htObjekte[Klassenname]).isSelected = Selection;
					break;
				}
			}
		}

		/// <summary>
		/// Returns a copy of the keys, so callers may modify it freely. The order follows the
		/// Hashtable and is unspecified.
		/// </summary>
		public static StringCollection Groups
		{
			get
			{
				StringCollection rv = new StringCollection();
				foreach(String key in htGroups.Keys)
				{
					rv.Add(key);
				}
				
				return rv;
			}
		}

		public String GruppenName
		{
			get
			{
				return this.Gruppe;
			}
		}
	}
}
