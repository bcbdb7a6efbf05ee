using System;
using System.Xml;

namespace DRAVOVIK.Serializer
{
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
		/// Lets subclasses choose the element name while still writing the "Class" attribute, so
		/// items are written as "Item" and menus as "Menu".
		/// </summary>
		protected MenuSerializer(System.Xml.XmlNode Parent, System.Windows.Forms.Menu Menu, string ElementName) :
			base(Parent, ElementName)
		{
			// Only the short type name is stored, without its namespace, so two menu classes with
			// the same name in different namespaces write the same value.
			System.Xml.XmlAttribute attr = doc.CreateAttribute("Class");
			attr.Value = Menu.GetType().Name;

			// The attribute goes on the element the base constructor created for this menu, not on
			// Parent.
			nodElement.Attributes.Append(attr);
		}
	}

	/// <summary>
	/// Serialisierer für Menüeinträge
	/// </summary>
	public class MenuItemSerializer : MenuSerializer
	{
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
			// Each item gets exactly one "Attribs" child, created here once per serializer
			// instance.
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
		/// Kept so derived serializers can reach the object through the Serializable property.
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
			// Every overload reports success only as createAttribut returning a non-null result,
			// so true means an attribute object was produced.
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
		/// <summary>
		/// Brush, SolidBrush and TextureBrush each have their own overload, so the static type of
		/// the argument at the call site decides which createAttribut runs.
		/// </summary>
		public virtual bool addAttribut(string Name, System.Drawing.Brush Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.Color Wert)
		{
			return (null != createAttribut(Name, Wert));
		}
		public virtual bool addAttribut(string Name, System.Drawing.ContentAlignment Wert)
		{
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
		/// <summary>
		/// The array overloads hand the whole array to createAttribut as one value, so they write a
		/// single attribute rather than one per element.
		/// </summary>
		public virtual bool addAttribut(string Name, byte[] Wert)
		{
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
			// Returns the same object passed to the constructor and has no setter, so it cannot be
			// replaced after construction.
			get{ return serializable; }
		}
	}
}
