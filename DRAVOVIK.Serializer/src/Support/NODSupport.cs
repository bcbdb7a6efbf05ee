/*
 * Provides one shared instance that resolves message-object types. During type initialization it
 * reads nod.tfc, validated against tfc.xsd, and fills a map from Java class names to object names.
 * getNOD turns a toolbox item or a name into an object of the required interface, translating
 * mapped Java class names first. getToolboxItems and ToolboxGruppen expose the classes and groups
 * known to the base class. If the resource cannot be read, the constructor throws, so the first
 * use of the type fails with a type initialization error.
 */
using System;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Windows.Forms;

namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Zusammenfassung für NODSupport.
	/// </summary>
	public class NODSupport:BaseSupport
	{
        /// <summary>
        /// Interface names that every returned or listed type must implement, checked through the
        /// base class.
        /// </summary>
        private static string[] benoetigteTypen = new string[] {"DRAVOVIK.NOD.if_NachrichtenObjekt"};
        private static string SchemaFile="tfc.xsd";
        private static string TextFile="nod.tfc";
        private static NODSupport nodSupport = new NODSupport();
        
        /// <summary>
        /// Keys are Java class names and values are object names; StringDictionary treats its keys
        /// case-insensitively.
        /// </summary>
        StringDictionary sdVQJavaKlassennameKennung;

        #region Statischer Initialisierer

        /// <summary>
        /// The file names are passed by ref, so the base constructor can change them before
        /// TextFile is opened below.
        /// </summary>
        private NODSupport():base(ref TextFile,ref SchemaFile)
        {
            #region BaseSupporInitialisierung

            sdVQJavaKlassennameKennung = new StringDictionary();
			try
			{
				XmlReaderSettings xrs = new XmlReaderSettings();
                xrs.Schemas.Add(TFCSchema);
				xrs.ValidationType = ValidationType.Schema;
				XmlReader xr = XmlReader.Create(TextFile,xrs);
				int Version = 0;
				// Only the first Version element counts, and its text must be an integer; reading
				// stops there, so the next pass continues from that point. Without a Version
				// element the value stays 0, the reader is already at the end, and the map stays
				// empty.
				while(xr.Read())
				{
					if(xr.NodeType == XmlNodeType.Element)
					{
						if(xr.Name.Equals("Version"))
						{
							Version = Convert.ToInt32(xr.ReadString());
							break;
						}
					}
				}
				// Versions 0 and 1 are read without notice; any other version raises the
				// unknown-version event and is then read the same way.
				switch(Version)
				{
					case(0):
					case(1):
					{
						while(xr.Read())
						{
							if(xr.NodeType == XmlNodeType.Element)
							{
								if(xr.Name.Equals("Sprache"))
								{
									try
									{
										// An entry is added only for Name JAVA in any letter case
										// with non-empty ObjektName and Klasse. A missing Name or
										// a repeated Klasse throws inside the inner try, which
										// skips just that element.
										if(xr.GetAttribute("Name").ToUpper().Equals("JAVA"))
										{
											string strNodName = xr.GetAttribute("ObjektName");
											string strJava = xr.GetAttribute("Klasse");
											if(strNodName != null && strJava != null && !strNodName.Equals("") && !strJava.Equals(""))
											{
												this.sdVQJavaKlassennameKennung.Add(strJava,strNodName);
											}
										}
									}
									catch
									{}
								}
							}
						}
						break;
					}
					default:
					{
						fireTypeNotFoundEvent(BaseSupport.TypeNotFoundID.UnknownRessourceVersion,"Die Version " + Version + " der Ressource '" + TextFile + " ' ist unbekannt. Wir empfehlen die aktuelle Version anzufordern.");
						while(xr.Read())
						{
							if(xr.NodeType == XmlNodeType.Element)
							{
								if(xr.Name.Equals("Sprache"))
								{
									try
									{
										if(xr.GetAttribute("Name").ToUpper().Equals("JAVA"))
										{
											string strNodName = xr.GetAttribute("ObjektName");
											string strJava = xr.GetAttribute("Klasse");
											if(strNodName != null && strJava != null && !strNodName.Equals("") && !strJava.Equals(""))
											{
												this.sdVQJavaKlassennameKennung.Add(strJava,strNodName);
											}
										}
									}
									catch
									{}
								}
							}
						}
						break;
					}
				}
				xr.Close();
			}
			catch
			{
				throw(new Exception("Wichtige Installationsdateien sind ungültig.\nBitte wenden Sie sich an ihren Administrator."));
			}
            #endregion
        }

        #endregion
        
        #region reguläre Methoden

        public DRAVOVIK.NOD.if_NachrichtenObjekt getNOD(ToolboxItem item)
        {
            return (DRAVOVIK.NOD.if_NachrichtenObjekt) getObject(item.TypeName,benoetigteTypen);
        }

        /// <summary>
        /// A name found among the mapped Java class names is replaced by its object name first; any
        /// other name is resolved as given.
        /// </summary>
        public DRAVOVIK.NOD.if_NachrichtenObjekt getNOD(string Name)
        {
            if(this.sdVQJavaKlassennameKennung[Name] != null)
            {
                return (DRAVOVIK.NOD.if_NachrichtenObjekt) getObject(this.sdVQJavaKlassennameKennung[Name],benoetigteTypen);
            }
            return (DRAVOVIK.NOD.if_NachrichtenObjekt) getObject(Name,benoetigteTypen);
        }

        /// <summary>
        /// Collects the types in the requested group that implement the required interfaces. A type
        /// that does not is reported through MissingInterfaces and left out, and a group with no
        /// matches gives an empty array.
        /// </summary>
        public ToolboxItem[] getToolboxItems(string Gruppe)
        {
            ToolboxItem[] items = null;

            ArrayList al = new ArrayList();
            System.Collections.IEnumerator ie = htclassname.Keys.GetEnumerator();
            while(ie.MoveNext())
            {
                if(((string) htClassGruppe[ie.Current.ToString()]).Equals(Gruppe))
                {
                    Type tp = this.getTypeOf( ie.Current.ToString() );
                    if(this.isTypeOf(tp,benoetigteTypen))
                    {
                        al.Add(new ToolboxItem(tp));
                    }
                    else
                    {
                        this.fireTypeNotFoundEvent(TypeNotFoundID.MissingInterfaces,(string) ie.Current);
                    }
                }
            }
            items = new ToolboxItem[al.Count];
            for(int i = 0; i < al.Count;i++)
            {
                items[i] = (ToolboxItem) al[i];
            }
            return items;
        }

        public bool isif_Nachrichtenobjekt(Type type)
        {
        
                return isTypeOf(type,benoetigteTypen);
            
        }

        #endregion

        #region Properties

        public static NODSupport Support
        {
            get
            {
                return nodSupport;
            }
        }

        /// <summary>
        /// Each group name appears once, however many classes share it.
        /// </summary>
        public StringCollection ToolboxGruppen
        {
            get
            {
                StringCollection sc = new StringCollection();
                foreach(string str in htClassGruppe.Values)
                {
                    if(!sc.Contains(str)) sc.Add(str);
                }
                return sc;
            }
        }
        #endregion
	}
}
