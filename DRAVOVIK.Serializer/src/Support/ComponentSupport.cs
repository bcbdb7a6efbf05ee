using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;

namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Zusammenfassung für ComponentSupport.
	/// </summary>
	public class ComponentSupport : BaseSupport
	{
		/// <summary>
		/// Every component must implement or inherit both names. Subclasses append their own names
		/// to these.
		/// </summary>
		private static string[] needed_Types = {"DRAVOVIK.Serializer.ISerializableComponent", "System.ComponentModel.IComponent"};
		private static string SchemaFile = "tfc.xsd";
		private static string TextFile = "ctrl.tfc";
		/// <summary>
		/// The singleton is built during type initialization. A missing or invalid catalogue
		/// therefore surfaces as TypeInitializationException on first access.
		/// </summary>
		private static ComponentSupport componentSupport = new ComponentSupport();

		private string[] benoetigteTypen;

		private ComponentSupport() : base(ref TextFile, ref SchemaFile) {
			benoetigteTypen = needed_Types;
		}
		/// <summary>
		/// Konstruktor, wird von abgeleiteten Klasse direkt aufgerufen
		/// </summary>
		/// <param name="neededTypes">Benötigten Types</param>
		/// <param name="Textfile">Pfad zur Ressource TFC Datei</param>
		/// <param name="Schemafile">Pfad zur Ressource TFC-XMLSchema Datei</param>
		protected internal ComponentSupport(string[] neededTypes, ref string Textfile, ref string Schemafile) : base(ref Textfile, ref Schemafile) {
			// Passing null keeps only the base names. Otherwise the base names come first,
			// followed by the caller's names, and duplicates are kept.
			benoetigteTypen = needed_Types;
			if (neededTypes != null) {
				StringCollection sc = new StringCollection();
				sc.AddRange(needed_Types);
				sc.AddRange(neededTypes);
				benoetigteTypen = new string[sc.Count];
				for (int i = 0; i < sc.Count; ++i)
					benoetigteTypen[i] = sc[i];
			}
		}
		/// <summary>
		/// Erstellt eine Komponente anhand des gewünschten Types
		/// </summary>
		/// <param name="item">Der gewünschte Type</param>
		/// <returns>Die instanzierte Komponente</returns>
		public IComponent getComponent (ToolboxItem item)
		{
			// item.TypeName may be the class name, because getTypeOf also accepts known class
			// names.
			return (IComponent)getObject(item.TypeName, benoetigteTypen);
		}
		/// <summary>
		/// Erstellt eine Komponente anhand des gewünschten Namens
		/// </summary>
		/// <param name="Name">Der gewünschte Name</param>
		/// <returns>Die instanzierte Komponente</returns>
		public IComponent getComponent(string Name) 
		{
			return (IComponent)getObject(Name, benoetigteTypen);
		}
		/// <summary>
		/// Liefert alle Elemente einer Gruppe.
		/// </summary>
		/// <param name="Gruppe">Die gewünschte Gruppe</param>
		/// <returns>ToolboxItem[] der Gruppe oder null falls keine Elemente vorhanden sind</returns>
		public ToolboxItem[] getToolboxItems(string Gruppe) {

			ToolboxItem[] ret = null;
			ArrayList al = new ArrayList();
			IEnumerator ie = htclassname.Keys.GetEnumerator();
			while (ie.MoveNext())
			{
				// Die Gruppe des Keys aus striktem Grund nicht mit dem ze testenden Paramter testen
				// sonst wird nach fehlgeschlagenen Test nochmal testen aufgerufen.
				if (((string)htClassGruppe[ie.Current.ToString()]).Equals(Gruppe)) {
					Type t2 = this.getTypeOf(ie.Current.ToString());
					if (isTypeOf(t2, benoetigteTypen)) {
						al.Add(new ToolboxItem(t2));
					} else {
						fireTypeNotFoundEvent(TypeNotFoundID.MissingInterfaces, (string)ie.Current);
					}
				}
			}
			// An empty array is returned for an unknown group, never null.
			ret = new ToolboxItem[al.Count];
			for (int i = 0; i<al.Count; ++i)
			{
				ret[i] = (ToolboxItem)al[i];
			}
			return ret;
		}
		/// <summary>
		/// Liefert alle Gruppen die von der ComponentSupport zur Verfügung gestellt werden.
		/// </summary>
		public StringCollection ToolboxGruppen 
		{
			get {
				StringCollection sc = new StringCollection();
				IEnumerator values = htClassGruppe.Values.GetEnumerator();
				// Each group appears once, in Hashtable order, which is not the catalogue order.
				while (values.MoveNext()) {
					if (!sc.Contains(values.Current.ToString()))
						sc.Add(values.Current.ToString());
				}
				return sc;
			}
		}

		/// <summary>
		/// Liefert die Instanz der ComponentSupport
		/// </summary>
		public static ComponentSupport Support
		{
			get { 
				return componentSupport;
			}
		}
		/// <summary>
		/// Überprüft diesen Type auf die Implementierung der benötigten Interfaces
		/// </summary>
		/// <param name="type">Type</param>
		/// <returns>Implementiert type die benötigten Interafces?</returns>
		public bool isSerializableComponent(Type type) {

			return isTypeOf(type, benoetigteTypen);
		}
	}
}
