using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Xml.Schema;
using System.Xml;

namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Summary description for BaseSupport.
	/// </summary>
	public abstract class BaseSupport
	{
		/// <summary>
		/// Event das beim Aufrufen einer nicht vorhandenen Komponente aufgerufen wird.
		/// </summary>
		public delegate void TypeNotFound(object Sender, TypeNotFoundID FehlerID, string TNFMessage);
		/// <summary>
		/// Event das beim Aufrufen einer nicht vorhandenen Komponente aufgerufen wird.
		/// </summary>
		public static event TypeNotFound TypeNotFoundEvent;
		/// <summary>
		/// TypeNotFound alias ErrorEvent
		/// </summary>
		public enum TypeNotFoundID {AssemblyNotFound=1, ClassCreationError=2, MissingInterfaces=3, UnknownIdentifier=4, UnknownRessourceVersion=5, ObjectCreationError=6}
		/// <summary>
		/// Zuordnung erster Name zu Zweiten.
		/// </summary>
		protected System.Collections.Hashtable htnameclass = new System.Collections.Hashtable(50);
		/// <summary>
		/// Zuordnung Zweiter Name zu Erstem.
		/// </summary>
		protected System.Collections.Hashtable htclassname = new System.Collections.Hashtable(50);
		/// <summary>
		/// Zuordnung ClassName zu AssemblyName des Dllfiles.
		/// </summary>
		protected System.Collections.Hashtable htclassAssembly = new System.Collections.Hashtable(50);
		/// <summary>
		/// Zuordnung ClassName zu Gruppe.
		/// </summary>
		protected System.Collections.Hashtable htClassGruppe = new System.Collections.Hashtable(50);
		/// <summary>
		/// Enthält die sprachrelevanten Parameter für dieses System.
		/// </summary>
		protected ProjektSprachen SprachConf = ProjektSprachen.create();
		/// <summary>
		/// Tabelle der aktuell benutzen Assemblies
		/// </summary>
		private static StringDictionary sdReferensedAssemblies;
		private XmlSchema tfcSchema;

		static BaseSupport()
		{
			// Initiate the sdReferensedAssemblies - hops around all basic assemblies and loads full 
			// paths into StringDictionary.
			sdReferensedAssemblies = new StringDictionary();
			// Records the calling and entry assemblies with every assembly they reference, keyed
			// by file name and holding the code base. The catalogue can then resolve a bare
			// "DateiName" to an already loaded assembly before falling back to "DefaultPfad".
			addAssembly(System.Reflection.Assembly.GetCallingAssembly());
			addAssembly(System.Reflection.Assembly.GetEntryAssembly());
		}

		
		/// <summary>
		/// Recursion stops because a file name already in the dictionary is not visited again.
		/// Cyclic references end there too. A reference that cannot be loaded throws out of the
		/// static constructor.
		/// </summary>
		private static void addAssembly (Assembly ass) {
			// Reads all referensedeAssemblies recursively by calling it self
			// only new information will theoretical break recursion - not tested

			string name = System.IO.Path.GetFileName(ass.CodeBase);
			// The key is the file name only, so two assemblies with the same file name in
			// different folders keep the first path seen.
			if (!sdReferensedAssemblies.ContainsKey(name)){

				// Add this entryAssemly with the full path
				sdReferensedAssemblies.Add(name, ass.CodeBase);
				AssemblyName[] asnames = ass.GetReferencedAssemblies();
				foreach (AssemblyName asn in asnames)
				{
					Assembly refass = Assembly.Load(asn);
					addAssembly(refass);
				}
			}
		}
		/// <summary>
		/// Erstellt eine Instanz dieser Klasse.
		/// </summary>
		protected BaseSupport(ref string TextFile, ref string SchemaFile) {

			/********************** Kopieren des Ressourcen-TFC *********************/
			string resourcename = "DRAVOVIK.Serializer.Support.Ressourcen."+TextFile;
			// TextFile is passed by ref. From here on the caller's variable holds the full path
			// under the startup folder.
			TextFile = Path.Combine(Application.StartupPath, TextFile);
			// Zunächst wird der Ressource-TFC geöffnet dann wird er in das Application-Verzeichnis kopiert
			if (!File.Exists(TextFile)) {
				// The embedded catalogue is written out only when no file exists yet, so an edited
				// copy in the application folder is never overwritten. Any failure is ignored, and
				// the File.Exists check below reports it.
				try {
					Stream sm = typeof(DRAVOVIK.Serializer.PageSerializer).Assembly.GetManifestResourceStream(resourcename);
					XmlDocument doc = new XmlDocument();
					doc.Load(sm);
					doc.Save(TextFile);
				}
				catch {
				}
			}
			/*************** Laden des Ressourcen-ComponentSchema ****************/
			resourcename = "DRAVOVIK.Serializer.Support.Ressourcen."+SchemaFile;
			SchemaFile = Path.Combine(Application.StartupPath, SchemaFile);
			// Zunächst wird das Ressource-Schema gelesen, sonst die Datei im Application-Verzeichnis
			try {
				// The embedded schema is tried first. If it cannot be read, the schema file in the
				// startup folder is used.
				Stream sm = typeof(BaseSupport).Assembly.GetManifestResourceStream(resourcename);
				tfcSchema = XmlSchema.Read(sm, null);
				sm.Flush();
				sm.Close();
			} catch {
				tfcSchema = null;
			}
			if (TFCSchema == null) {
				try {
					Stream s = new FileStream(SchemaFile, System.IO.FileMode.Open);
					tfcSchema = XmlSchema.Read(s, null);
					s.Flush();
					s.Close();
				} catch {
					tfcSchema = null;
				}
			}

			// Without a catalogue file or a schema the component tables cannot be built, so
			// construction fails hard.
			if (!File.Exists(TextFile) || TFCSchema == null) {
				throw new Exception("Wichtige Installationsdateien fehlen.\nBitte wenden Sie sich an ihren Administrator.");
			}

			// Nachdem die Ressource-TFC geöffnet worden sind werden alle Klassennamen in die Hashtable übernommen.
			// Somit kann per Enumeration über sie iteriert werden.
			try {
				XmlReaderSettings rs = new XmlReaderSettings();
				rs.Schemas.Add(TFCSchema);
				rs.ValidationType = ValidationType.Schema;
				// Every element read is validated against the schema. A validation error throws
				// and becomes the "invalid installation files" exception below.
				XmlReader xtr = XmlReader.Create(TextFile, rs);
				int version = 0;
				// Only the elements up to the first "Version" element are scanned. The reader
				// stays positioned there for the entries. With no "Version" element, version stays
				// 0 and is handled like version 1.
				while (xtr.Read())
				{
					if (xtr.NodeType == XmlNodeType.Element && xtr.Name.Equals("Version"))
					{
						version = Convert.ToInt32(xtr.ReadString());
						break;
					}
				}
				switch (version) {
					case 0:
					case 1:
					{
						int sprachen;
						string group = "Default";
						string objname = null;
						string NameOfClass = null;
						string assemblyName = null;

						sprachen = 0; // Default
						// Each "Objekt" start first stores the previous object's collected values,
						// then resets them. The last object is therefore stored only after the
						// loop ends.
						while (xtr.Read())
						{
							if (xtr.NodeType == XmlNodeType.Element) {
								if (xtr.Name.Equals("Objekt")) {
									// An object is kept only if its "Sprache" children cover every
									// language bit in neededLangs. Example: with neededLangs = 3,
									// masks 1 and 2 together qualify, but 1 alone does not.
									if ((SprachConf.neededLangs & sprachen) == SprachConf.neededLangs) {
										addElement(group, objname, NameOfClass, assemblyName);
									}
									objname = null;
									NameOfClass = null;
									assemblyName = null;
									sprachen = 0;
									group = "Default";

									// A missing or blank "Gruppe" attribute leaves the object in
									// group "Default".
									if (xtr.GetAttribute("Gruppe") != null && !xtr.GetAttribute("Gruppe").Trim().Equals(""))
										group = xtr.GetAttribute("Gruppe");
								}
								else
									if (xtr.Name.Equals("Sprache"))
								{
									try
									{
										// Every language adds its bit to the mask. Name, class and
										// assembly are taken only from the entry whose name
										// matches the configured language, ignoring case. A
										// failing entry is skipped.
										sprachen = sprachen | ProjektSprachen.TFCToEnumInt(xtr.GetAttribute("Name"));
										if (xtr.GetAttribute("Name").ToUpper().Equals(SprachConf.TFCSprache.ToUpper())) 
										{
											objname = xtr.GetAttribute("ObjektName");
											NameOfClass = xtr.GetAttribute("Klasse");
											assemblyName = sdReferensedAssemblies[xtr.GetAttribute("DateiName")];
											if (assemblyName == null)
												assemblyName = Path.Combine(xtr.GetAttribute("DefaultPfad"), xtr.GetAttribute("DateiName"));
										}
									}
									catch {;}
								}
							}
						}
						// Stores the object that was still open when the file ended.
						if ((SprachConf.neededLangs & sprachen) == SprachConf.neededLangs) {
							addElement(group, objname, NameOfClass, assemblyName);
						}
					}
						break;
					default:
						// An unknown version is reported but still loaded. Every entry in the
						// current language is taken, without the language coverage check, and all
						// entries go into group "Default".
						fireTypeNotFoundEvent(TypeNotFoundID.UnknownRessourceVersion, "Die Version "+version+" der Ressource '"+TextFile+" ' ist unbekannt. Wir empfehlen die aktuelle Version anzufordern.");
						while (xtr.Read()) {
							if (xtr.NodeType == XmlNodeType.Element && xtr.Name.Equals("Sprache"))
							{
								try
								{
									if (xtr.GetAttribute("Name").ToUpper().Equals(SprachConf.TFCSprache.ToUpper())) 
									{
										string objname = xtr.GetAttribute("ObjektName");
										string NameOfClass = xtr.GetAttribute("Klasse");
										string assemblyName = sdReferensedAssemblies[xtr.GetAttribute("DateiName")];
										if (assemblyName == null)
											assemblyName = Path.Combine(xtr.GetAttribute("DefaultPfad"), xtr.GetAttribute("DateiName"));
										addElement("Default", objname, NameOfClass, assemblyName);
									}
								}
								catch {;}
							}
						}
						break;
				}
				xtr.Close();
			} catch {
				// Any read or validation failure, including a non-numeric version, ends up as this
				// single exception.
				throw new Exception("Wichtige Installationsdateien sind ungültig.\nBitte wenden Sie sich an ihren Administrator.");
			}
		}
		/// <summary>
		/// Fügt ein Element in die genutzen Datenstrukturen ein.
		/// </summary>
		/// <param name="Gruppe">Gruppe des Elementes</param>
		/// <param name="Kennung">Bezeichner des Elementes</param>
		/// <param name="Klasse">Klasse des Elementes</param>
		/// <param name="AssemblyName">Assembly des Elementes</param>
		public void addElement (string Gruppe,string Kennung, string Klasse, string AssemblyName) {
			// Trägt Objekte in die Hashtable ein
			try
			{
				// Nur gültige Objekte werden aufgenommen - kein Schutz gegen doppelt vorhandene Werte.
				if (Kennung != null && Klasse != null && AssemblyName != null && !Kennung.Equals("") && !Klasse.Equals("") && !AssemblyName.Equals("")) {
					// All four tables are filled in this order. A duplicate identifier throws at
					// the first Add and leaves nothing written. A duplicate class with a new
					// identifier leaves htnameclass updated while the other tables stay unchanged.
					// Either exception is swallowed.
					htnameclass.Add(Kennung,Klasse);
					htclassname.Add(Klasse,Kennung);
					// "%System%" and "%App%" in the stored path are replaced here, once, at load
					// time.
					htclassAssembly.Add(Klasse,pfadersetzen(AssemblyName));
					htClassGruppe.Add(Klasse, Gruppe);
				}
			}
			catch (System.Exception)
			{
				// Bei einem Fehler liegt kein Wert vor. 
			}
		}
		/// <summary>
		/// Startet das Event
		/// </summary>
		/// <param name="FehlerID">Indikator wo der Fehler auftrat.</param>
		/// <param name="TNFMessage">Nachricht die das Event übermittelt.</param>
		protected internal void fireTypeNotFoundEvent(TypeNotFoundID FehlerID, string TNFMessage)
		{
			// The event is static, so every handler receives failures from all instances, and the
			// sender tells them apart.
			if (TypeNotFoundEvent != null)
				TypeNotFoundEvent(this, FehlerID, TNFMessage);
		}
		/// <summary>
		/// Liefert den Assemblynamen einer Klasse.
		/// </summary>
		/// <param name="ClassName">Name der Klasse.</param>
		/// <returns>Name der Assembly.</returns>
		public string getAssembly(string ClassName)
		{
			// An unknown class name returns null from the Hashtable, so ToString throws
			// NullReferenceException. The same applies to getClassName and getName.
			return htclassAssembly[ClassName].ToString();
		}
		/// <summary>
		/// Liefert den Klassennamen anhand des Bezeichners
		/// </summary>
		/// <param name="Name">Bezeichner der bekannten Komponente</param>
		/// <returns></returns>
		public string getClassName(string Name) 
		{
			return htnameclass[Name].ToString();
		}
		/// <summary>
		/// Liefert den Bezeichner anhand des Namens der Klasse.
		/// verwendet den in der Resource hinterlegten Wert
		/// </summary>
		/// <param name="ClassName">Namens der Klasse.</param>
		/// <returns>Bezeichner.</returns>
		public string getName(string ClassName) {
			return htclassname[ClassName].ToString();
		}
		/// <summary>
		/// Liefert ein Objekt zur angegeben Bezeichnung.
		/// </summary>
		/// <param name="Name"></param>
		/// <returns></returns>
		protected object getObject(string Name)
		{
			Type t = getTypeOf(Name);
			return t == null ? null : getObject(t);
		}
		/// <summary>
		/// Liefert ein Objekt zu angegebenen Typ.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		protected object getObject(Type type)
		{
			// Falls eine Exception auftritt muss kein Objekt zurück gegeben werden.
			object o = null;
			try {
				o = System.Activator.CreateInstance(type);
			}
			catch(System.Exception ex)
			{
				// type.Name is read here, so a null type throws inside this handler rather than
				// being reported.
				fireTypeNotFoundEvent(TypeNotFoundID.ObjectCreationError, "Beim Erstellen des Objektes '"+type.Name+"' ist folgender Fehler aufgetreten:\n"+ex.Message);
			}
			return o;
		}
		/// <summary>
		/// Liefert ein Objekt zum Namen, fals dieses Interfaces implementiert
		/// </summary>
		/// <param name="Name">Der Name des zu erstellenden Objektes</param>
		/// <param name="TypeNamen">Die vom Referenztypen erwarteten Interfaces</param>
		/// <returns>Das Objekt falls es die erwarteten Interfaces implementiert.</returns>
		protected object getObject(string Name, string[] TypeNamen)
		{
			object o = null;
			Type t = getTypeOf(Name);
			// A null type fails isTypeOf, so no object is created and null is returned.
			if (isTypeOf(t, TypeNamen))
				o = getObject(t);
			return o;
		}
		/// <summary>
		/// Liefert ein Objekt zum Namen, fals dieses Interfaces implementiert
		/// </summary>
		/// <param name="Name">Der Name des zu erstellenden Objektes</param>
		/// <param name="types">Die vom Referenztypen erwarteten Interfaces</param>
		/// <returns>Das Objekt falls es die erwarteten Interfaces implementiert.</returns>
		protected object getObject(string Name, Type[] types)
		{
			object o = null;
			Type t = getTypeOf(Name);
			if (isTypeOf(t, types))
				o = getObject(t);
			return o;
		}
		/// <summary>
		/// Liefert ein Objekt zum Type, fals dieses Interfaces implementiert
		/// </summary>
		/// <param name="type">Der Type des zu erstellenden Objektes</param>
		/// <param name="TypeNamen">Die vom Referenztypen erwarteten Interfaces</param>
		/// <returns>Das Objekt falls es die erwarteten Interfaces implementiert.</returns>
		protected object getObject(Type type, string[] TypeNamen)
		{
			object o = null;
			if (isTypeOf(type, TypeNamen))
				o = getObject(type);
			return o;
		}
		/// <summary>
		/// Liefert den Type anhand des Namen der Klasse.
		/// </summary>
		/// <param name="Name">Der Namen der Gruppe für diese Komponenten</param>
		/// <returns>Der Type der Klasse</returns>
		protected Type getTypeOf(string Name)
		{
			Type t = null;
			// Name may be either an identifier or a class name. An identifier is mapped to its
			// class, and a known class name is used as it stands.
			string key = (string)htnameclass[Name];
			if (key == null) {
				if (!htclassname.ContainsKey(Name)) {
					fireTypeNotFoundEvent(TypeNotFoundID.UnknownIdentifier, "Der Bezeichner "+Name+" ist nicht bekannt.\nMöglicher Weise wurde er in einer anderen Ressource definiert.");
					return null;
				} else {
					key = Name;
				}
			}
			try
			{
				// Es wird mittels Reflection der Type der Klasse bestimmt
				// Achtung !!!
				//	Manche Klassen sind Schachtelungen innerhalb einer anderen Klasse, 
				//	diese Nester werden mit einem "+" gekennzeichnet - das "." ist 
				//	nur für das Paket im Namespace bestimmt
				//	nobj.bereich.textbox -> {DRAVOVIK.NOD}nobj.bereich+textbox
				t = System.Reflection.Assembly.LoadFrom(htclassAssembly[key].ToString()).GetType(key,true);
				if (t == null)
					fireTypeNotFoundEvent(TypeNotFoundID.ClassCreationError, "Die Klasse (Type)'"+key+"' konnte nicht erzeugt werden.\nMöglicher Weise ist er nicht in der Assembly '"+htclassAssembly[key].ToString()+"' definiert.");

			}
			catch(System.Exception) {
				fireTypeNotFoundEvent(TypeNotFoundID.AssemblyNotFound, "Die Assembly '" + (string)htclassAssembly[key] + "' wurde nicht gefunden oder der Zugriff wurde verweigert.");
			}
			return t;
		}
		/// <summary>
		/// Liefert den Type anhand des Namen der Klasse und der Assembly.
		/// </summary>
		/// <param name="AssemblyName">Der Namen der Assembly</param>
		/// <param name="VQClassName">Der qualifizierte Namen der Klasse</param>
		/// <returns>Der Type der Klasse oder null</returns>
		protected Type getTypeOf(string AssemblyName, string VQClassName) {
			// Es wird mittels Reflection der Type der Klasse bestimmt
			// Achtung !!!
			//	Manche Klassen sind Schachtelungen innerhalb einer anderen Klasse, 
			//	diese Nester werden mit einem "+" gekennzeichnet - das "." ist 
			//	nur für das Paket im Namespace bestimmt
			//	nobj.bereich.textbox -> {DRAVOVIK.NOD}nobj.bereich+textbox
			Assembly ass = null;
			Type t = null;
			try
			{
				ass = System.Reflection.Assembly.LoadFrom(AssemblyName);
			} catch (System.Exception)
			{
				fireTypeNotFoundEvent(TypeNotFoundID.AssemblyNotFound, "Die Assembly '" + AssemblyName + "' wurde nicht gefunden oder der Zugriff wurde verweigert.");
			}
			try
			{
				// If loading failed, ass is null and this call throws. The catch then reports
				// ClassCreationError as well, and null is returned.
				t = ass.GetType(VQClassName, false);
			}
			catch(System.Exception) {
				fireTypeNotFoundEvent(TypeNotFoundID.ClassCreationError, "Die Klasse (Type)'"+VQClassName+"' konnte nicht erzeugt werden.\nMöglicher Weise ist er nicht in der Assembly '"+AssemblyName+"' definiert.");
			}
			return t;
		}

		/// <summary>
		/// Untersucht ob ein Objekt von einem Type in seiner Vererbungshierarchie ist.
		/// </summary>
		/// <param name="Element">Das zu untersuchende Objekt</param>
		/// <param name="type">Der Type an den Gebunden werden soll</param>
		/// <returns>Ist ist Untertyp aus Type</returns>
		protected bool isTypeOf(object Element, Type type) {
			bool ret = false;
			if (Element != null && type != null) {
				ret = isTypeOf(Element.GetType(), type);
			}
			return ret;
		}
		/// <summary>
		/// Untersucht ob ein Objekt von einem Type in seiner Vererbungshierarchie ist.
		/// </summary>
		/// <param name="Element">Das zu untersuchende Objekt</param>
		/// <param name="types">Die zu untersuchenden Types als Array</param>
		/// <returns>Ist ist Untertyp aus allen Type</returns>
		protected bool isTypeOf(object Element, Type[] types) {
			bool ret = false;
			if (Element != null && types != null) {
				// All types must match. An empty array yields true.
				ret = true;
				foreach (Type type in types) {
					ret = ret && isTypeOf(Element.GetType(), type);
				}
			}
			return ret;
		}
		/// <summary>
		/// Untersucht ob ein Type von einem Type in seiner Vererbungshierarchie ist.
		/// </summary>
		/// <param name="ElementType">Der zu untersuchende type</param>
		/// <param name="type">Der Type an den Gebunden werden soll</param>
		/// <returns>Ist ist Untertyp aus Type</returns>
		protected bool isTypeOf(Type ElementType, Type type) {
			bool ret = false;
			if (ElementType != null && type != null) {
				// True for the same type, a base class or an implemented interface.
				ret = type.IsAssignableFrom(ElementType);
			}
			return ret;
		}
		/// <summary>
		/// Untersucht ob ein Type von einem Type in seiner Vererbungshierarchie ist.
		/// </summary>
		/// <param name="ElementType">Der zu untersuchende type</param>
		/// <param name="types">Die zu untersuchenden Types als Array</param>
		/// <returns>Ist ist Untertyp aus allen Type</returns>
		protected bool isTypeOf(Type ElementType, Type[] types) {
			bool ret = false;
			if (ElementType != null && types != null) {
				ret = true;
				foreach (Type type in types) {
					ret = ret && isTypeOf(ElementType, type);
				}
			}
			return ret;
		}
		/// <summary>
		/// Überprüft anhand des Namens.
		/// </summary>
		/// <param name="ElementType">Type des zu untersuchenden Element</param>
		/// <param name="TypeNames">Liste der vererbten Klassen, die in der Vererbungshierarchie enthalten sein müssen</param>
		/// <returns>true wenn alle enthalten sind, false falls eines nicht enthalten ist.</returns>
		protected bool isTypeOf(Type ElementType, string[] TypeNames)
		{
			// Each name must be either an interface the type implements, looked up by name, or the
			// full name of a base class below object. A null entry counts as matched.
			if (ElementType == null || TypeNames == null) return false;
			StringCollection sc = new StringCollection();
			sc.AddRange(TypeNames);
			int found = 0;
			foreach (string type in TypeNames) {
				if (type != null) {
					// Wenn das Objekt das Interface implementiert kann sofort abgebrochen werden
					if (ElementType.GetInterface(type, false) != null) {
						++found;
						// Names still in sc are the unmatched ones that the event message lists.
						sc.Remove(type);
					} else {
						// Vererbungshierachie bis Object hochsteigen und jede Basisklasse auf den Namen prüfen
						for (Type tmp = ElementType.BaseType; tmp != typeof(object); tmp = tmp.BaseType )
						{
							if (tmp.FullName.Equals(type)) 
							{
								++found;
								sc.Remove(type);
								break;
							}
						}
					}
				} else {
					++found;
				}
			}
			if (TypeNames.Length != found) {
				StringBuilder sb = new StringBuilder(200);
				sb.Append(ElementType.Name);
				sb.Append(" muss folgende Interfaces/Klassen in seiner Vererbungshierarchie enthalten:");
				foreach (string tmpstr in sc) {
					sb.Append('\n');
					sb.Append(tmpstr);
				}
				fireTypeNotFoundEvent(TypeNotFoundID.MissingInterfaces, sb.ToString());
			}
			return (TypeNames.Length == found);
		}
		private string systempfad = "";
		private string apppfad = "";
		private void pfadeermitteln()
		{
			// The folder of the assembly that defines Int32 is used as "%System%".
			Assembly myAssembly = Type.GetType("System.Int32").Assembly;
			systempfad = Path.GetDirectoryName(myAssembly.Location);
			apppfad = Application.StartupPath;
		}
		private string pfadersetzen(string pfad)
		{
			// Both paths are worked out on first use and cached. An empty systempfad is the "not
			// yet computed" marker.
			if (systempfad == "")
				pfadeermitteln();
			return pfad.Replace("%System%",systempfad).Replace("%App%",apppfad);
		}
		/// <summary>
		/// Liefert eine Sortierte Liste der für diese Support verwendeten Assemblies.
		/// </summary>
		/// <returns>Eine sortierte Liste der Assemblies.</returns>
		public SortedList usedAssemblies()
		{
			SortedList ret = new SortedList(new CaseInsensitiveComparer());
			if (htclassAssembly != null)
			{
				foreach (string s in htclassAssembly.Values)
				{
					try
					{
						Assembly a = System.Reflection.Assembly.LoadFrom(s);
						if (a != null) 
						{
							string codeBase = a.GetName().CodeBase;
							// Entries are keyed by code base and compared without regard to case,
							// so a shared assembly appears once. A path that fails to load is
							// reported and skipped.
							if (!ret.ContainsKey(codeBase))
								ret.Add(codeBase, a);
						}
					}
					catch (System.Exception) 
					{
						fireTypeNotFoundEvent(TypeNotFoundID.AssemblyNotFound, "Die Assembly '" + s + "' wurde nicht gefunden oder der Zugriff wurde verweigert.");
					}
				}
			}
			return ret;
		}

		protected System.Xml.Schema.XmlSchema TFCSchema {
			get {
				return tfcSchema;
			}
		}
	}
}
