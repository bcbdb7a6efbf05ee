using System;
using System.Xml;
using System.IO;

namespace DRAVOVIK.NOD
{
	/// <summary>
	/// Zusammenfassung für nobase.
	/// </summary>
	public abstract class if_NOBase
	{
		/// <summary>
		/// Holt die Instanz des Configurationsmoduls.
		/// </summary>
		/// <param name="cmodul">Das Modul.</param>
		public abstract void setCModul(Config_Modul cmodul);
		/// <summary>
		/// Serialiesiert das NOD Objekt zu einem NOD-Stream.
		/// </summary>
		/// <returns>Der Nod-Stream.</returns>
		public abstract MemoryStream serialize();
		/// <summary>
		/// Liefert den Objektnamen.
		/// </summary>
		/// <returns>Der Objektname.</returns>
		public abstract string getKlassenname();
		/// <summary>
		/// Setzt NOD-Parameter.
		/// </summary>
		/// <param name="ModulName">Der Modulname</param>
		/// <param name="nodObjektTyp">Das XMLNode das gesetzt werden soll</param>
		public abstract void setNodeObjekttyp(String ModulName, XmlNode nodObjektTyp);
		/// <summary>
		/// Liefert NOD-Parameter.
		/// </summary>
		/// <param name="ModulName">Der Modulname</param>
		/// <returns>Das XMLNode</returns>
		public abstract XmlNode getNodeObjekttyp(String ModulName);
		/// <summary>
		/// Liefert alle Eigenschaften des Nodes dieses Objektes
		/// </summary>
		/// <param name="ModulName">Der Modulname/Label</param>
		/// <param name="Key">Der Name der Eigenschaft</param>
		/// <returns>Der Wert der Eigenschaft</returns>
		public abstract string getEigenschaft (string ModulName, string Key);
		/// <summary>
		/// Liefert den Trigger-Status(export/Import).
		/// </summary>
		/// <param name="ModulName">Der Modulname</param>
		/// <returns>Boolean.</returns>
		public abstract bool getExporttyp(String ModulName);
		/// <summary>
		/// Setzt den Trigger-Status (Export/Import).
		/// </summary>
		/// <param name="ModulName">Der Modulname</param>
		/// <param name="boolean">export = true, import = false</param>
		public abstract void setExporttyp(String ModulName, bool boolean);
	}
}
