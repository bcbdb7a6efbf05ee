/*
 * Returns fixed values: empty strings, a null node and true for the export type, and setExportTyp
 * does nothing.
 */
using System.Xml;

namespace DRAVOVIK.NOD
{
	public class Config_Modul
	{
		public string getKlassenname()
		{
			return "";
		}

		public XmlNode getNode()
		{
			return null;
		}

		public string getValueAt(string wert)
		{
			return "";
		}

		public bool isExportTyp()
		{
			return true;
		}

		public void setExportTyp(bool boolean)
		{
		}
	}
}
