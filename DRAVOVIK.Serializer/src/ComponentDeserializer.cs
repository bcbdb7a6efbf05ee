using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Serializer
{
	//**************************************************
	//**************************************************
	//**************************************************
	//**************************************************
	//**************************************************
	
	/// <summary>
	/// Context im Prozess der Deserialisierung
	/// </summary>
	public class DRAVOVIKSerializableDeserializer : Deserializer
	{
		//**********************************************
		//	Felder

		/// <summary>
		/// Das deserialisierte Objekt
		/// </summary>
		private ITSTESerializable Serializable;
		
		//**********************************************
		//	Konstruktoren

		/// <summary>
		/// Context Konstruktor
		/// </summary>
		/// <param name="nodElement">Der Xml Node der deserialisiert werden soll</param>
		public DRAVOVIKSerializableDeserializer( XmlNode nodElement) :
			this( nodElement,null )
		{
		}

		/// <summary>
		/// Context Konstruktor
		/// </summary>
		/// <param name="nodElement">Der Xml Node der deserialisiert werden soll</param>
		public DRAVOVIKSerializableDeserializer( XmlNode nodElement, ITSTESerializableCreatedHandler Handler) :
			this( nodElement, true,Handler )
		{
		}

		/// <summary>
		/// Context Konstruktor
		/// </summary>
		/// <param name="nodElement">Der Xml Node der deserialisiert werden soll</param>
		/// <param name="autoDeserialize">Das Context Objekt wird automatisch deserialisiert</param>
		protected internal DRAVOVIKSerializableDeserializer( XmlNode nodElement, bool autoDeserialize ) :
			this( nodElement,  autoDeserialize,null)
		{
		}

		/// <summary>
		/// Context Konstruktor
		/// </summary>
		/// <param name="nodElement">Der Xml Node der deserialisiert werden soll</param>
		/// <param name="autoDeserialize">Das Context Objekt wird automatisch deserialisiert</param>
		/// <param name="Handler">Handler der objekte an Objekte bekann gibt, die von diesem erzeugt wurden</param>
		protected internal DRAVOVIKSerializableDeserializer( XmlNode nodElement, bool autoDeserialize, ITSTESerializableCreatedHandler Handler) :
			base( nodElement,Handler)
		{
			// Passing false lets a derived constructor locate its child nodes and set its fields
			// before Deserialize runs, because Deserialize calls back into overridden members such
			// as createElement and existsAttribut.
			if( autoDeserialize == true)
			{
				Deserialize();
			}
		}


		//**********************************************
		//	Methoden
		
		//////////////////////////////////////////////
		//	Basis Klassen Überschriebene Methoden

		/// <summary>
		/// Erzeugt das Serialisierbare Objekt
		/// </summary>
		/// <param name="Name">Der Name des Objektes</param>
		/// <returns>Der Objekttype des Objektes</returns>
		protected override ObjektTypen createElement(string Name)
		{
			// Any failure in the lookup below is swallowed, so an unknown type name yields
			// ObjektTypen.none instead of an exception and the field keeps its previous value.
			ObjektTypen Rueckgabe = ObjektTypen.none;
			try
			{
				// The created object is held in a field because the Element property returns it to
				// the base class after this method finishes.
				this.Serializable =	DRAVOVIKSerializableSupport.Support.getDRAVOVIKSerializable(Name);
				Rueckgabe = ObjektTypen.DRAVOVIKSerializable;
			}
			catch
			{
			}

			return Rueckgabe;
		}

		/// <summary>
		/// Prüft ob ein Attribut  existiert
		/// </summary>
		/// <param name="Name">Name des Attributs</param>
		/// <returns></returns>
		public override bool existsAttribut(string Name)
		{
			// Attributes are read from the node handed to the constructor; ComponentDeserializer
			// overrides this and the getters to read from its "Attribs" child instead.
			return this.existsAttrib(Name);
		}

		/// <summary>
		/// Liefert ein boolschen Wert
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das einen boolschen wert beinhaltet</param>
		/// <returns>ein bool Wert</returns>
		public virtual bool getBool(string Name)
		{
			return this.toBool(Name);
		}

		/// <summary>
		/// Liefert eine Brush
		/// </summary>
		/// <param name="Name">Name des Attributs</param>
		/// <returns>eine Brush</returns>
		public virtual Brush getBrush(string Name)
		{
			return this.toBrush(Name);
		}

		/// <summary>
		/// Liefert ein byte Wert
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das einen byte wert beinhaltet</param>
		/// <returns>ein byte Wert</returns>
		public virtual byte getByte( string Name)
		{
			return this.toByte(Name);
		}

		/// <summary>
		/// Liefert ein byte Array
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das ein byte Array beinhaltet</param>
		/// <returns>ein byte Array</returns>
		public virtual byte[] getByteArray( string Name)		    
		{
			return this.toByteArray(Name);
		}

		/// <summary>
		/// Liefert ein Zeichen
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem Zeichen</param>
		/// <returns>ein Zeichen</returns>
		public virtual char getChar( string Name)
		{
			return this.toChar(Name);
		}

		/// <summary>
		/// Liefert ein Color Struktur
		/// </summary>
		/// <param name="Name">Name des Attributs, das die Struktur beinhaltet</param>
		/// <returns>eine Color Struktur</returns>
		public virtual Color getColor( string Name)
		{
			return this.toColor(Name);
		}

		/// <summary>
		/// Liefert eine ContentAlignment
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das den Wert enthält</param>
		/// <returns>ein ContentAlignment</returns>
		public virtual ContentAlignment getContentAlignment(string Name)
		{
			return this.toContentAlignment(Name);
		}

		/// <summary>
		/// Liefert eine decimal Zahl
		/// </summary>
		/// <param name="Name">Der Name des Attributs, der eine decimal Zahl enthält</param>
		/// <returns>eine decimal Zahl</returns>
		public virtual decimal getDecimal(string Name)
		{
			return this.toDecimal(Name);
		}

		/// <summary>
		/// Liefert eine double Zahl
		/// </summary>
		/// <param name="Name">Der Name des Attributs, der die double Zahl enthält</param>
		/// <returns>eine double Zahl</returns>
		public virtual double getDouble( string Name)
		{
			return this.toDouble(Name);
		}

		/// <summary>
		/// Liefert eine float Zahl
		/// </summary>
		/// <param name="Name">Name des Attributs mit der float Zahl</param>
		/// <returns>eine float Zahl</returns>
		public virtual float getFloat( string Name)
		{
			return this.toFloat(Name);
		}

		/// <summary>
		/// Liefert eine Font Struktur
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das die Fontstruktur beinhaltet</param>
		/// <returns>eine Font Struktur</returns>
		public virtual Font getFont( string Name)
		{
			return this.toFont(Name);
		}

		/// <summary>
		/// Liefert ein Icon
		/// </summary>
		/// <param name="Name">Der Name des Attributs das das Icon beinhaltet</param>
		/// <returns></returns>
		public virtual Icon getIcon(string Name)
		{
			return toIcon(Name);
		}

		/// <summary>
		/// Liefert ein Image
		/// </summary>
		/// <param name="Name">Der Name des Attributs das das Image beinhaltet</param>
		/// <returns></returns>
		public virtual System.Drawing.Image getImage( string Name)
		{
			return this.toImage(Name);
		}

		/// <summary>
		/// Liefert ein int Wert 
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem int Wert</param>
		/// <returns>ein int Wert</returns>
		public virtual int getInt( string Name)
		{
			return this.toInt(Name);
		}

		/// <summary>
		/// Liefert ein long Wert
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem long Wert</param>
		/// <returns>ein long Wert</returns>
		public virtual long getLong(string Name)
		{
			return this.toLong(Name);
		}

		/// <summary>
		/// Liefert ein Pen
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem Pen struct</param>
		/// <returns>ein Pen</returns>
		public virtual Pen getPen(string Name)
		{
			return this.toPen(Name);
		}

		/// <summary>
		/// Liefert ein Point
		/// </summary>
		/// <param name="Name">Name des Attributs</param>
		/// <returns>ein Point</returns>
		public virtual Point getPoint(string Name)
		{
			return this.toPoint(Name);
		}
		/// <summary>
		/// Liefert ein Point Array
		/// </summary>
		/// <param name="Name">Name des Attributs</param>
		/// <returns>ein PointArray</returns>
		public virtual Point[] getPointArray(string Name)
		{
			return this.toPointArray(Name);
		}

		/// <summary>
		/// Liefert ein PointF
		/// </summary>
		/// <param name="Name">Name des Attributs</param>
		/// <returns>ein PointF</returns>
		public virtual PointF getPointF(string Name)
		{
			return this.toPointF(Name);
		}

		/// <summary>
		/// Liefert ein Rectangle
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die Rectangle struct</param>
		/// <returns>ein Rectangle</returns>
		public virtual Rectangle getRectangle(string Name)
		{
			return this.toRectangle(Name);
		}

		/// <summary>
		/// Liefert ein RectangleF
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die RectangleF struct</param>
		/// <returns>ein RectangleF</returns>
		public virtual RectangleF getRectangleF(string Name)
		{
			return this.toRectangleF(Name);
		}

		/// <summary>
		/// Liefert ein signed byte Wert
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das einen signed byte wert beinhaltet</param>
		/// <returns>ein signed Byte Wert</returns>
		public virtual sbyte getSByte( string Name)
		{
			return this.toSByte(Name);
		}

		/// <summary>
		/// Liefert ein short Wert 
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem short Wert</param>
		/// <returns>eine short Wert</returns>
		public virtual short getShort( string Name)
		{
			return this.toShort(Name);
		}

		/// <summary>
		/// Liefert ein Size Struktur
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die Size struct</param>
		/// <returns>ein Size</returns>
		public virtual Size getSize(string Name)
		{
			return this.toSize(Name);
		}

		/// <summary>
		/// Liefert ein SizeF Struktur
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die SizeF struct</param>
		/// <returns>ein SizeF</returns>
		public virtual SizeF getSizeF(string Name)
		{
			// The Size read here is widened to SizeF, so the stored value only holds whole
			// numbers; for example a stored 10 by 20 gives 10.0 by 20.0.
			return (SizeF)this.toSize(Name);
		}

		/// <summary>
		/// Liefert ein SolidBrush 
		/// </summary>
		/// <param name="Name">der Name der Ellement</param>
		/// <returns>das SolidBrush Objekt</returns>
		public virtual SolidBrush getSolidBrush(string Name)
		{
			return this.toSolidBrush(Name);
		}

		/// <summary>
		/// Liefert einen String
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem String</param>
		/// <returns>ein String</returns>
		public virtual string getString(string Name)
		{
			// A missing attribute comes back as an empty string, never null, so callers can assign
			// the result straight to text properties.
			string Rueckg = this.toString(Name);
			if( Rueckg == null)
			{
				Rueckg = "";
			}
			return Rueckg;
		}

		public virtual string[] getStringArray(string Name)
		{
			return this.toStringArray(Name);
		}

		/// <summary>
		/// Liefert ein TextureBrush Struktur
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die TextureBrush struct</param>
		/// <returns>ein TextureBrush</returns>
		public virtual TextureBrush getTextureBrush(string Name)
		{
			return this.toTextureBrush(Name);
		}
		
		/// <summary>
		/// Liefert ein unsigned int Wert 
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem unsigned int Wert</param>
		/// <returns>ein unsigned int Wert</returns>
		public virtual uint getUInt( string Name)
		{
			return this.toUInt(Name);
		}

		/// <summary>
		/// Liefert ein unsigned long Wert
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem unsigned long Wert</param>
		/// <returns>ein unsigned long Wert</returns>
		public virtual ulong getULong(string Name)
		{
			return this.toULong(Name);
		}

		/// <summary>
		/// Liefert ein unsigned short Wert 
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem unsigned short Wert</param>
		/// <returns>ein unsigned short Wert</returns>
		public virtual ushort getUShort(string Name)
		{
			return this.toUShort(Name);
		}


		/// <summary>
		/// Liefert das Xml Serialisierbare Objekt
		/// </summary>
		protected override ITSTESerializable Element
		{
			get{return this.Serializable;}
		}

		public override string[] knownAttributes
		{
			// These are the attribute names found on the node handed to the constructor.
			get{return knowAttribs();}
		}
	}

	//**************************************************
	//**************************************************
	//**************************************************
	//**************************************************
	//**************************************************
	
	/// <summary>
	/// Deserializer Objekt
	/// </summary>
	public class ComponentDeserializer : DRAVOVIKSerializableDeserializer
	{
		//***************************************
		//	Felder
		
		/// <summary>
		/// das Komponente
		/// </summary>
		protected IComponent komponente;
		
		/// <summary>
		/// Node für die allgemeinen attribute
		/// </summary>
		private XmlNode nodAttribs;
		
		/// <summary>
		/// der Node mit die Controlls
		/// </summary>
		private XmlNode nodCtrls;
		
		/// <summary>
		/// Der Node mit den Events
		/// </summary>
		private XmlNode nodEvents;
		
		/// <summary>
		/// der Node mit dem Contextmenü
		/// </summary>
		private XmlNode nodMenu;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodCtrl">Der Node der deserialisiert werden soll</param>
		/// <param name="Handler">Handler, zum liefern der Imagelist</param>
		public ComponentDeserializer( XmlNode nodCtrl, Deserializer.getIL Handler) :
			this( nodCtrl,Handler,null)
		{
		}
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodCtrl">Der Node der deserialisiert werden soll</param>
		/// <param name="NodeName">Der Name des Node</param>
		protected internal ComponentDeserializer( XmlNode nodCtrl, string NodeName) :
			this( nodCtrl,NodeName,null)
		{
		}
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodCtrl">Der Node der deserialisiert werden soll</param>
		/// <param name="Handler">Handler, zum liefern der Imagelist</param>
		/// <param name="CreateHandler">Handler, um Objekte zu informieren, die aus der Serialisierung resultieren</param>
		public ComponentDeserializer( XmlNode nodCtrl, Deserializer.getIL Handler,ITSTESerializableCreatedHandler CreateHandler) :
			this( nodCtrl,"Ctrl",CreateHandler)
		{
			// The handler is stored before Deserialize runs, because getImageList is used during
			// deserialization and returns null while getImagelist is unset.
			this.getImagelist = Handler;
			// Deserialize runs only here and not in the protected constructors, so callers of
			// those constructors choose when to deserialize.
			Deserialize();
		}
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="nodCtrl">Der Node der deserialisiert werden soll</param>
		/// <param name="NodeName">Der Name des Node</param>
		/// <param name="Handler">Handler, um Objekte zu informieren, die aus der Serialisierung resultieren</param>
		protected internal ComponentDeserializer( XmlNode nodCtrl, string NodeName,ITSTESerializableCreatedHandler Handler) :
			base( nodCtrl,false,Handler)
		{
			// The message is replaced as validation progresses, so the exception text reports
			// which check failed.
			string Fehler = "Der Node hat den falschen Namen";

			// The node must carry the expected name and ElementName must be known; otherwise the
			// constructor throws right away with the wrong-name message.
			if( nodCtrl.Name.Equals(NodeName) && this.ElementName != null)
			{
				// Each expected child adds its own bit: Ctrls 1, Menu 2, Events 4, Attribs 8. The
				// total tells which children were seen.
				int ersetzt = 0;
				foreach( XmlNode nod in nodCtrl.ChildNodes)
				{
					// Text, comment and whitespace children are skipped, so only element children
					// count toward the total.
					if( nod.NodeType.Equals(XmlNodeType.Element) == true)
					{
						if( nod.Name.Equals("Ctrls"))
						{
							ersetzt +=1;
							this.nodCtrls = nod;
						}
						else if( nod.Name.Equals("Menu"))
						{
							ersetzt +=2;
							this.nodMenu = nod;
						}
						else if( nod.Name.Equals("Events"))
						{
							ersetzt +=4;
							this.nodEvents = nod;
						}
						else if( nod.Name.Equals("Attribs"))
						{
							ersetzt +=8;
							this.nodAttribs = nod;
						}
					}
				}
				Fehler = "Mindestens ein benötigter Child-Node ist nicht vorhanden.";
				
				// Any total of 8 or more passes, so "Attribs" alone (8) is enough and Ctrls, Menu
				// and Events are optional. A duplicated child adds its bit again, and the last
				// node of that name is the one kept.
				if(ersetzt > 7)
				{
					return;
				}
				
				// The fields are reset before throwing, so no node found during the failed check
				// stays referenced.
				this.nodCtrls = null;
				this.nodAttribs = null;
				this.nodEvents = null;
			}
			throw new ArgumentException("Der Aufbau des Parameters entspricht nicht den Vorgaben." + Fehler,"nodCtrl");
		}
		
		//***************************************
		//	Methoden

		//////////////////////////////////////////////
		//	Basis Klassen Überschriebene Methoden
		
		/// <summary>
		/// Erzeugt das Serialisierbare Objekt
		/// </summary>
		/// <param name="Name">Der Name des Objektes</param>
		/// <returns>Der Objekttype des Objektes</returns>
		protected override ObjektTypen createElement(string Name)
		{
			// A lookup failure is swallowed and returns ObjektTypen.none, just as in the base
			// class.
			DRAVOVIK.Serializer.Support.ObjektTypen Rueckgabe = DRAVOVIK.Serializer.Support.ObjektTypen.none;
			try
			{
				this.komponente = ComponentSupport.Support.getComponent(Name);
				Rueckgabe = DRAVOVIK.Serializer.Support.ObjektTypen.Component;
				// Events are read only for components that implement ISerializableComponent. This
				// runs during creation, before any attributes are applied.
				if( this.komponente.GetType().GetInterface("DRAVOVIK.Serializer.ISerializableComponent",false) != null)
				{
					deserializeEvents();
				}
			}
			catch
			{
			}
			
			return Rueckgabe;
		}

		/// <summary>
		/// Deserialisiert den Event Node
		/// </summary>
		protected void deserializeEvents()
		{
			// An element without an "Events" child is valid, and nothing is attached in that case.
			if( this.nodEvents != null)
			{
				EventManagerDeserializer EventHandler;
				EventHandler =new EventManagerDeserializer( this.nodEvents,registeredITSTESerializableCreatedHandler);
				// The link is set both ways: the manager points to the component and the component
				// holds the manager.
				EventHandler.EventManager.Komponente = this.SerializableComponent;
				EventHandler.EventManager.Komponente.EventManager = EventHandler.EventManager;				
			}
		}

		/// <summary>
		/// Deserialisiert die Tool Drop Down Item Eigenschaften
		/// </summary>
		/// <returns></returns>
		public virtual	bool deserializeToolDropDownItem()
		{
			// The base ToolStripItem properties are applied first, so a failure there still lets
			// the drop-down properties run, but the method then returns false.
			bool Rueckgabe = deserializeToolStripItem();
			try
			{
				ToolStripDropDownItem Ctrl = this.Komponente as ToolStripDropDownItem;
				if( Ctrl == null)
				{
					// A component that is not a ToolStripDropDownItem is not an error; only the
					// ToolStripItem result is returned.
					return Rueckgabe;
				}

				if( this.existsAttribut("DropDownDirection"))
				{
					Ctrl.DropDownDirection = (ToolStripDropDownDirection)getInt("DropDownDirection");
				}
				// Nested drop-down items are built recursively from the matching "Collection" node
				// under Attribs.
				getToolStripItems("DropDownItems",Ctrl.DropDownItems);
			}
			catch( Exception )
			{
				Rueckgabe = false;			
			}
			return Rueckgabe;
		}

		/// <summary>
		/// Deserialisiert die Tool Strip Control Host Eigenschaften
		/// </summary>
		/// <returns></returns>
		public virtual	bool deserializeToolStripControlHost()
		{
			// The base ToolStripItem properties are applied first; the host-specific properties
			// are set afterwards.
			bool Rueckgabe = deserializeToolStripItem();
			try
			{
				ToolStripControlHost Ctrl = this.Komponente as ToolStripControlHost;
				if( Ctrl == null)
				{
					return Rueckgabe;
				}

				if( this.existsAttribut("CausesValidation"))
				{
					Ctrl.CausesValidation = getBool("CausesValidation");
				}
				if( this.existsAttribut("ControlAlign"))
				{
					Ctrl.ControlAlign = getContentAlignment("ControlAlign");
				}
			}
			catch( Exception )
			{
				Rueckgabe = false;			
			}
			return Rueckgabe;
		}

		/// <summary>
		/// Deserialisiert die Tool Strip Item Eigenschaften
		/// </summary>
		/// <returns></returns>
		public virtual	bool deserializeToolStripItem()
		{
			bool Rueckgabe = true;
			try
			{
				// A component that is not a ToolStripItem is not an error, so the method returns
				// true without changing anything.
				ToolStripItem Ctrl = this.Komponente as ToolStripItem;
				if( Ctrl == null)
				{
					return Rueckgabe;
				}

				// Each property is set only when its attribute exists, so properties without an
				// attribute keep their default values.
				if( this.existsAttribut("AccessibleDefaultActionDescription"))
				{
					Ctrl.AccessibleDefaultActionDescription = getString("AccessibleDefaultActionDescription");
				}

				if( this.existsAttribut("AccessibleDescription"))
				{
					Ctrl.AccessibleDescription = getString("AccessibleDescription");
				}

				if( this.existsAttribut("AccessibleName"))
				{
					Ctrl.AccessibleName = getString("AccessibleName");
				}

				if( this.existsAttribut("AccessibleRole"))
				{
					Ctrl.AccessibleRole = getAccessibleRole("AccessibleRole");
				}

				if( this.existsAttribut("Alignment"))
				{
					// Enum attributes are stored as their underlying int values and cast back
					// without a range check.
					Ctrl.Alignment = (ToolStripItemAlignment)getInt("Alignment");
				}

				if( this.existsAttribut("AllowDrop"))
				{
					Ctrl.AllowDrop = getBool("AllowDrop");
				}

				if( this.existsAttribut("Anchor"))
				{
					Ctrl.Anchor = getAnchorStyles("Anchor");
				}

				if( this.existsAttribut("AutoSize"))
				{
					Ctrl.AutoSize = getBool("AutoSize");
				}

				if( this.existsAttribut("AutoToolTip"))
				{
					Ctrl.AutoToolTip = getBool("AutoToolTip");
				}

				if( this.existsAttribut("Available"))
				{
					// Properties are set in attribute order. An exception stops the remaining
					// assignments and turns the result false, and properties already set stay set.
					Ctrl.Available = getBool("Available");
				}

				if( this.existsAttribut("BackColor"))
				{
					Ctrl.BackColor = getColor("BackColor");
				}

				if( this.existsAttribut("BackgroundImage"))
				{
					Ctrl.BackgroundImage = getImage("BackgroundImage");
				}

				if( this.existsAttribut("BackgroundImageLayout"))
				{
					Ctrl.BackgroundImageLayout = (ImageLayout)getInt("BackgroundImageLayout");
				}

				if( this.existsAttribut("DisplayStyle"))
				{
					Ctrl.DisplayStyle = (ToolStripItemDisplayStyle)getInt("DisplayStyle");
				}

				if( this.existsAttribut("Dock"))
				{
					Ctrl.Dock = getDockStyle("Dock");
				}

				if( this.existsAttribut("DoubleClickEnabled"))
				{
					Ctrl.DoubleClickEnabled = getBool("DoubleClickEnabled");
				}

				if( this.existsAttribut("Enabled"))
				{
					Ctrl.Enabled = getBool("Enabled");
				}

				if( this.existsAttribut("Font"))
				{
					Ctrl.Font = getFont("Font");
				}

				if( this.existsAttribut("ForeColor"))
				{
					Ctrl.ForeColor = getColor("ForeColor");
				}

				if( this.existsAttribut("Image"))
				{
					Ctrl.Image = getImage("Image");
				}

				if( this.existsAttribut("ImageAlign"))
				{
					Ctrl.ImageAlign = getContentAlignment("ImageAlign");
				}

				// ImageIndex and ImageKey are both applied when both exist, and ImageKey is
				// assigned last.
				if( this.existsAttribut("ImageIndex"))
				{
					Ctrl.ImageIndex = getInt("ImageIndex");
				}

				if( this.existsAttribut("ImageKey"))
				{
					Ctrl.ImageKey = getString("ImageKey");
				}

				if( this.existsAttribut("ImageScaling"))
				{
					Ctrl.ImageScaling = (ToolStripItemImageScaling)getInt("ImageScaling");
				}

				if( this.existsAttribut("ImageTransparentColor"))
				{
					Ctrl.ImageTransparentColor = getColor("ImageTransparentColor");
				}

				if( this.existsAttribut("Margin"))
				{
					Ctrl.Margin = getPadding("Margin");
				}

				if( this.existsAttribut("MergeAction"))
				{
					Ctrl.MergeAction = (MergeAction)getInt("MergeAction");
				}

				if( this.existsAttribut("MergeIndex"))
				{
					Ctrl.MergeIndex = getInt("MergeIndex");
				}

				if( this.existsAttribut("Name"))
				{
					Ctrl.Name = getString("Name");
				}

				if( this.existsAttribut("Overflow"))
				{
					Ctrl.Overflow = (ToolStripItemOverflow)getInt("Overflow");
				}

				if( this.existsAttribut("Padding"))
				{
					Ctrl.Padding = getPadding("Padding");
				}

				if( this.existsAttribut("RightToLeft"))
				{
					Ctrl.RightToLeft = getRightToLeft("RightToLeft");
				}

				if( this.existsAttribut("RightToLeftAutoMirrorImage"))
				{
					Ctrl.RightToLeftAutoMirrorImage = getBool("RightToLeftAutoMirrorImage");
				}

				if( this.existsAttribut("Size"))
				{
					Ctrl.Size = getSize("Size");
				}

				if( this.existsAttribut("Text"))
				{
					Ctrl.Text = getString("Text");
				}

				if( this.existsAttribut("TextAlign"))
				{
					Ctrl.TextAlign = getContentAlignment("TextAlign");
				}

				if( this.existsAttribut("TextDirection"))
				{
					Ctrl.TextDirection = (ToolStripTextDirection)getInt("TextDirection");
				}

				if( this.existsAttribut("TextImageRelation"))
				{
					Ctrl.TextImageRelation = (TextImageRelation)getInt("TextImageRelation");
				}

				if( this.existsAttribut("ToolTipText"))
				{
					Ctrl.ToolTipText = getString("ToolTipText");
				}

				if( this.existsAttribut("Visible"))
				{
					Ctrl.Visible = getBool("Visible");
				}
			}
			catch( Exception )
			{
				Rueckgabe = false;			
			}
			return Rueckgabe;
		}

		/// <summary>
		/// Prüft ob ein Attribut existiert
		/// </summary>
		/// <param name="Name">Name des Attributs</param>
		/// <returns></returns>
		public override bool existsAttribut(string Name)
		{
			// Every typed getter below reads from the "Attribs" child and not from the node passed
			// to the constructor.
			return this.existsAttrib(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein AccessibleRole Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual AccessibleRole getAccessibleRole(string Name)
		{
			return (AccessibleRole)this.getInt(Name);
		}

		/// <summary>
		/// Liefert ein AnchorStyles Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual AnchorStyles getAnchorStyles(string Name)
		{
			return (AnchorStyles)this.getInt(Name);
		}

		/// <summary>
		/// Liefert ein Appearance Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual Appearance getAppearance(string Name)
		{
			return (Appearance)this.getInt(Name);
		}

		/// <summary>
		/// Liefert ein Paar ArrangeDirection Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <param name="DirectionWert">Linkes Pardameter des Paars</param>
		/// <param name="PositionWert">Rechtes Pardameter des Paars</param>
		/// <returns>false bei Fehler</returns>
		public virtual bool getArrange(string Name,ref ArrangeDirection DirectionWert,ref ArrangeStartingPosition PositionWert )
		{
			// This always returns false, even after a value is read; callers get the result only
			// through the ref parameters.
			bool Rueckgabe = false;
			// The point packs two codes: X selects the starting position and Y the direction. For
			// example (4, 2) gives TopLeft and Left.
			Point pt = this.getPoint(Name);
			switch( pt.X )
			{
				case 1:
					PositionWert = ArrangeStartingPosition.BottomLeft;
					break;
				case 2:
					PositionWert = ArrangeStartingPosition.BottomRight;
					break;
				case 3:
					PositionWert = ArrangeStartingPosition.Hide;
					break;
				case 4:
					PositionWert = ArrangeStartingPosition.TopLeft;
					break;
				case 5:
					PositionWert = ArrangeStartingPosition.TopRight;
					break;
				// An X code outside 1 to 5 falls back to TopLeft, the same result as code 4.
				default:
					PositionWert = ArrangeStartingPosition.TopLeft;
					break;
			}
			// Y codes 2 and 3 both give Left. Every other code, including 1 and 4, gives Down.
			switch( pt.Y )
			{
				case 1:
					DirectionWert = ArrangeDirection.Down;
					break;
				case 2:
					DirectionWert = ArrangeDirection.Left;
					break;
				case 3:
					DirectionWert = ArrangeDirection.Left;
					break;
				case 4:
					DirectionWert = ArrangeDirection.Down;
					break;
				default:
					DirectionWert = ArrangeDirection.Down;
					break;
			}
			return Rueckgabe;
		}

		/// <summary>
		/// Liefert ein AutoCompleteStringCollection object
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das die eigentliche Collection beinhaltet</param>
		/// <returns>ein AutoCompleteStringCollection</returns>
		public virtual AutoCompleteStringCollection getAutoCompleteStringCollection(string Name)
		{
			AutoCompleteStringCollection Rueckgabe = null;
			string[] Items;

			try
			{
				// Items are separated by '~' and each item is Base64-encoded, so a '~' inside an
				// item cannot break the split.
				Items = this.toString(this.nodAttribs,Name).Split('~');
				Rueckgabe  = new AutoCompleteStringCollection();
				for( int Index = 0; Index < Items.Length;Index++)
				{
					Rueckgabe.Add(Base64.decode(Items[Index]));
				}
			}
			catch
			{
				Rueckgabe = null;
			}			

			return Rueckgabe;
		}

		/// <summary>
		/// Liefert ein boolschen Wert
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das einen boolschen wert beinhaltet</param>
		/// <returns>ein bool Wert</returns>
		public override bool getBool( string Name)
		{
			return this.toBool(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein BorderStyleenum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual BorderStyle getBorderStyle(string Name)
		{
			return (BorderStyle)this.getInt(Name);
		}

		/// <summary>
		/// Liefert ein Ungeschätztes Brush Object
		/// </summary>
		/// <param name="Name">Der Name des Attributs das die Brush struct beinhaltet</param>
		/// <returns>ein Brush object</returns>
		public override Brush getBrush( string Name)
		{
			return this.toBrush(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein ButtonBorderStyle Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual ButtonBorderStyle getButtonBorderStyle(string Name)
		{
			return (ButtonBorderStyle)this.getInt(Name);
		}

		/// <summary>
		/// Liefert ein byte Wert
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das einen byte wert beinhaltet</param>
		/// <returns>ein byte Wert</returns>
		public override byte getByte( string Name)
		{
			return this.toByte(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein byte Array
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das ein byte Array beinhaltet</param>
		/// <returns>ein byte Array</returns>
		public override byte[] getByteArray( string Name)		    
		{
			return this.toByteArray(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Zeichen
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem Zeichen</param>
		/// <returns>ein Zeichen</returns>
		public override char getChar( string Name)
		{
				return this.toChar(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein CharacterCasing Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual CharacterCasing getCharacterCasing(string Name)
		{
			return (CharacterCasing)this.getInt(Name);
		}

		/// <summary>
		/// Liefert eine Color Strucktur
		/// </summary>
		/// <param name="Name">Der Name des Attrs, daß die Struktur beinhaltet</param>
		/// <returns>eine Color Struktur</returns>
		public override Color getColor( string Name)
		{
			return this.toColor(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein ContentAlignment Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public override ContentAlignment getContentAlignment(string Name)
		{
			return this.toContentAlignment(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein CursorType Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual Cursor getCursor(string Name)
		{
			Cursor CRueckgabe = Cursors.Default;
			string StringValue;
			// The same attribute is read first as an int selecting the cursor kind. For the custom
			// case it is then read as a Base64 string.
			switch( this.getInt(Name))
			{
				case (int)CursorType.custom:
					try
					{
						// A custom cursor is converted from its invariant string form, and any
						// decoding or conversion failure falls back to Cursors.Default.
						StringValue = Base64.decode(getString(Name));
						CRueckgabe = (Cursor)new CursorConverter().ConvertFromInvariantString(StringValue);
					}
					catch
					{
						CRueckgabe = Cursors.Default;
					}
					break;
				case (int)CursorType.fromControl:
					// A cursor taken from the control is stored as Cursors.Default.
					CRueckgabe = Cursors.Default;
					break;
				case (int)CursorType.wait:
					return Cursors.WaitCursor;
				case (int)CursorType.hand:
					return Cursors.Hand;
				case (int)CursorType.appStarting:
					return Cursors.AppStarting;
				case (int)CursorType.arrow:
					return Cursors.Arrow;
				case (int)CursorType.cross:
					return Cursors.Cross;
				case (int)CursorType.helpCursor:
					return Cursors.Help;
				case (int)CursorType.hSplit:
					return Cursors.HSplit;
				case (int)CursorType.ibeam:
					return Cursors.IBeam;
				case (int)CursorType.no:
					return Cursors.No;
				case (int)CursorType.noMove2D:
					return Cursors.NoMove2D;
				case (int)CursorType.noMoveHoriz:
					return Cursors.NoMoveHoriz;
				case (int)CursorType.noMoveVert:
					return Cursors.NoMoveVert;
				case (int)CursorType.panEast:
					return Cursors.PanEast;
				case (int)CursorType.panNE:
					return Cursors.PanNE;
				case (int)CursorType.panNorth:
					return Cursors.PanNorth;
				case (int)CursorType.panNW:
					return Cursors.PanNW;
				case (int)CursorType.panSE:
					return Cursors.PanSE;
				case (int)CursorType.panSouth:
					return Cursors.PanSouth;
				case (int)CursorType.panSW:
					return Cursors.PanSW;
				case (int)CursorType.panWest:
					return Cursors.PanWest;
				case (int)CursorType.sizeAll:
					return Cursors.SizeAll;
				case (int)CursorType.sizeNESW:
					return Cursors.SizeNESW;
				case (int)CursorType.sizeNS:
					return Cursors.SizeNS;
				case (int)CursorType.sizeNWSE:
					return Cursors.SizeNWSE;
				case (int)CursorType.sizeWE:
					return Cursors.SizeWE;
				case (int)CursorType.upArrow:
					return Cursors.UpArrow;
				case (int)CursorType.vSplit:
					return Cursors.VSplit;
				// An unknown cursor code falls back to Cursors.Default.
				default:
					return Cursors.Default;
			}
			return CRueckgabe;
		}

		/// <summary>
		/// Liefert ein DashCap Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual DashCap getDashCap(string Name)
		{
			return toDashCap(nodAttribs,Name);
		}
		
		/// <summary>
		/// Liefert ein DashStyle
		/// </summary>
		/// <param name="Name"></param>
		/// <returns></returns>
		public virtual DashStyle getDashStyle(string Name)
		{
			return toDashStyle(nodAttribs,Name);
		}

		/// <summary>
		/// Liefert eine decimal Zahl
		/// </summary>
		/// <param name="Name">Der Name des Attributs, der die decimal Zahl enthält</param>
		/// <returns>eine decimal Zahl</returns>
		public override decimal getDecimal( string Name)
		{
			return this.toDecimal(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein DockStyle Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual DockStyle getDockStyle(string Name)
		{
			return (DockStyle)this.getInt(Name);
		}

		/// <summary>
		/// Liefert eine double Zahl
		/// </summary>
		/// <param name="Name">Der Name des Attributs, der die double Zahl enthält</param>
		/// <returns>eine double Zahl</returns>
		public override double getDouble( string Name)
		{
			return this.toDouble(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein FlatStyle Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual FlatStyle getFlatStyle(string Name)
		{
			return (FlatStyle)this.getInt(Name);
		}

		/// <summary>
		/// Liefert eine float Zahl
		/// </summary>
		/// <param name="Name">Der Name des Attributs, der die float Zahl enthält</param>
		/// <returns>eine float Zahl</returns>
		public override float getFloat( string Name)
		{
			return this.toFloat(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert eine Font Struckture
		/// </summary>
		/// <param name="Name">Der Name des Attrs, daß die Struktur beinhaltet</param>
		/// <returns>eine Font Struktur</returns>
		public override Font getFont( string Name)
		{
			return this.toFont(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein FormBorderStyle Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual FormBorderStyle getFormBorderStyle(string Name)
		{
			return (FormBorderStyle)this.getInt(Name);
		}

		/// <summary>
		/// Liefert HatchBrush object
		/// </summary>
		/// <param name="Name">Der Name des Attributs das die Brush struct beinhaltet</param>
		/// <returns>ein HatchBrush object</returns>
		public virtual HatchBrush getHatchBrush( string Name)
		{
			return this.toHatchBrush(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein HorizontalAlignment Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual HorizontalAlignment getHorizontalAlignment(string Name)
		{
			return (HorizontalAlignment)this.getInt(Name);
		}

		/// <summary>
		/// Liefert ein DRAVOVIKSerializable Objekt
		/// </summary>
		/// <param name="Name">Der Name des Attrs, das das Objekt enthält</param>
		/// <returns>DRAVOVIKSerializable Object</returns>
		public ITSTESerializable getITSTESerializabel(string Name)
		{
			return this.toITSTESerializable(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Icon
		/// </summary>
		/// <param name="Name">Der Name des Attributs das das Icon beinhaltet</param>
		/// <returns></returns>
		public override Icon getIcon( string Name)
		{
			return this.toIcon(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Image
		/// </summary>
		/// <param name="Name">Der Name des Attributs das das Image beinhaltet</param>
		/// <returns></returns>
		public override Image getImage( string Name)
		{
			return this.toImage(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Imagelist Object
		/// </summary>
		/// <param name="Name">Der Name des Attrs, das auf die Imagelist verweist</param>
		/// <returns>eine Imagelist</returns>
		public virtual ImageList getImageList(string Name)
		{
			ImageList Rueckgabe = null;
			string NamedesImage;
			// Without a registered lookup handler, or with a missing attribute, the result is
			// null.
			if( this.getImagelist != null)
			{
				// Only the name of the image list is stored, and the handler resolves it to the
				// actual instance.
				NamedesImage = this.toString(this.nodAttribs,Name);
				if( NamedesImage != null)
				{
					Rueckgabe = this.getImagelist(NamedesImage);
				}
			}
			return Rueckgabe;
		}

		/// <summary>
		/// Liefert ein ImeMode Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual ImeMode getImeMode(string Name)
		{
			return (ImeMode)this.getInt(Name);
		}

		/// <summary>
		/// Liefert ein int Wert 
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem int Wert</param>
		/// <returns>ein int Wert</returns>
		public override int getInt( string Name)
		{
			return this.toInt(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein LinearGradientBrush object
		/// </summary>
		/// <param name="Name">Der Name des Attributs das die Brush struct beinhaltet</param>
		/// <returns>ein LinearGradientBrush object</returns>
		public virtual LinearGradientBrush getLinearGradientBrush(string Name)
		{
			return this.toLinearGradientBrush(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein long Wert
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem long Wert</param>
		/// <returns>ein long Wert</returns>
		public override long getLong(string Name)
		{
			return this.toLong(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Orientation Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual Orientation getOrientation(string Name)
		{
			return (Orientation)this.getInt(Name);
		}

		/// <summary>
		/// Liefert eine Paar dargestellte Padding Struktur
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das das Paar beinhaltet</param>
		/// <returns>Eine Paar dargstellte Padding struct</returns>
		public virtual Padding getPadding(string Name)
		{
			// The four Padding values are stored as a rectangle: X is Left, Y is Top, Width is
			// Right and Height is Bottom. For example (1,2,3,4) gives Padding(1,2,3,4).
			Rectangle XML = this.toRectangle(this.nodAttribs,Name);
			return new Padding(XML.Left,XML.Top,XML.Width,XML.Height);
		}

		/// <summary>
		/// Liefert Context path gradient brush object
		/// </summary>
		/// <param name="Name">Der Name des Attributs das die Brush struct beinhaltet</param>
		/// <returns>ein path gradient brush object</returns>
		public virtual PathGradientBrush getPathGradientBrush(string Name)
		{
			return this.toPathGradientBrush(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Pen
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem Pen struct</param>
		/// <returns>ein Pen</returns>
		public override Pen getPen(string Name)
		{
			return this.toPen(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Point
		/// </summary>
		/// <param name="Name">Name des Attributs</param>
		/// <returns>ein Point</returns>
		public override Point getPoint(string Name)
		{
			return this.toPoint(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Point Array
		/// </summary>
		/// <param name="Name">Name des Attributs</param>
		/// <returns>ein PointArray</returns>
		public override Point[] getPointArray(string Name)
		{
			return this.toPointArray(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein PointF
		/// </summary>
		/// <param name="Name">Name des Attributs</param>
		/// <returns>ein PointF</returns>
		public override PointF getPointF(string Name)
		{
			return this.toPointF(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Rectangle
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die Rectangle struct</param>
		/// <returns>ein Rectangle</returns>
		public override Rectangle getRectangle(string Name)
		{
			return this.toRectangle(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein RectangleF
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die RectangleF struct</param>
		/// <returns>ein RectangleF</returns>
		public override RectangleF getRectangleF(string Name)
		{
			return this.toRectangleF(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein RightToLeft Enum
		/// </summary>
		/// <param name="Name">Name des Enum Attrs.</param>
		/// <returns>Wert des Enum</returns>
		public virtual RightToLeft getRightToLeft(string Name)
		{
			return (RightToLeft)this.getInt(Name);
		}

		/// <summary>
		/// Liefert ein signed byte Wert
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das einen signed byte wert beinhaltet</param>
		/// <returns>ein signed Byte Wert</returns>
		public override sbyte getSByte( string Name)
		{
			return this.toSByte(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein short Wert 
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem short Wert</param>
		/// <returns>eine short Wert</returns>
		public override short getShort( string Name)
		{
			return this.toShort(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein Size Struktur
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die Size struct</param>
		/// <returns>ein Size</returns>
		public override Size getSize(string Name)
		{
			return this.toSize(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein SizeF Struktur
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die SizeF struct</param>
		/// <returns>ein SizeF</returns>
		public override SizeF getSizeF(string Name)
		{
		    return (SizeF)this.toSize(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein SolidBrush 
		/// </summary>
		/// <param name="Name">der Name des Attributs</param>
		/// <returns>das SolidBrush Objekt</returns>
		public override SolidBrush getSolidBrush(string Name)
		{
			return this.toSolidBrush(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert einen String
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem String</param>
		/// <returns>ein String</returns>
		public override string getString(string Name)
		{
			// A missing attribute gives an empty string instead of null.
			string Rueckg = this.toString(this.nodAttribs,Name);
			if( Rueckg == null)
			{
				Rueckg = "";
			}
			return Rueckg;
		}

		public override string[] getStringArray(string Name)
		{
			return this.toStringArray(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein StringCollection object
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das die eigentliche Collection beinhaltet</param>
		/// <returns>ein StringCollection</returns>
		public virtual StringCollection getStringCollection(string Name)
		{
			return toStringCollection(nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein TextureBrush Struktur
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem die TextureBrush struct</param>
		/// <returns>ein TextureBrush</returns>
		public override TextureBrush getTextureBrush(string Name)
		{
			return this.toTextureBrush(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert die Elemente einer ToolStripCollection
		/// </summary>
		/// <param name="Name">Der Name des Attributs, das den Node mit den Child Node enthält</param>
		/// <param name="Destination">Die ToolStripCollection an die Elemente angehängt werden sollen</param>
		/// <returns>False bei einem Fehler</returns>
		public virtual bool getToolStripItems(string Name, ToolStripItemCollection Destination)
		{
			bool Rueckgabe = true;
			XmlNode Ctrls = null;
			// Child collections are matched by both Name and Class, where Class is the full type
			// name of the target collection. Entries with missing attributes are skipped.
			foreach( XmlNode Col in this.Attribs.SelectNodes("Collection"))
			{
				try
				{
					if( Col.Attributes.GetNamedItem("Name").Value.Equals(Name) && Col.Attributes.GetNamedItem("Class").Value.Equals(Destination.GetType().FullName))
					{
						Ctrls = Col;
						break;
					}
				}
				catch( Exception )
				{
				}
			}
			if( Ctrls != null)
			{
				// Only "Ctrl" children are read. Each one is built by a full nested
				// ComponentDeserializer that shares the image-list and creation handlers.
				foreach( XmlNode Ctrl in Ctrls.SelectNodes("Ctrl" ))
				{
					if( Ctrl.NodeType.Equals(XmlNodeType.Element) == true)
					{
						try
						{
							ComponentDeserializer CD = new ComponentDeserializer(Ctrl,this.getImagelist,this.registeredITSTESerializableCreatedHandler);
							ToolStripItem TI = CD.Komponente as ToolStripItem;
							// Children that are not ToolStripItems are dropped silently. A child
							// that throws makes the result false, but the remaining children are
							// still added.
							if( TI != null)
							{
								Destination.Add(TI);
							}
						}
						catch( Exception )
						{
							Rueckgabe = false;
						}
					}
				}
			}
			return Rueckgabe;
		}

		/// <summary>
		/// Liefert ein unsigned int Wert 
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem unsigned int Wert</param>
		/// <returns>ein unsigned int Wert</returns>
		public override uint getUInt( string Name)
		{
			return this.toUInt(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein unsigned long Wert
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem unsigned long Wert</param>
		/// <returns>ein unsigned long Wert</returns>
		public override ulong getULong(string Name)
		{
			return this.toULong(this.nodAttribs,Name);
		}

		/// <summary>
		/// Liefert ein unsigned short Wert 
		/// </summary>
		/// <param name="Name">Name des Attributs mit dem unsigned short Wert</param>
		/// <returns>ein unsigned short Wert</returns>
		public override ushort getUShort(string Name)
		{
			return this.toUShort(this.nodAttribs,Name);
		}

		//===========================================
		//	Eigenschaften
		
		/// <summary>
		/// gibt den Node mit den Attributen zurück
		/// </summary>
		protected internal XmlNode Attribs
		{
			get{return this.nodAttribs;}
		}

		/// <summary>
		/// Gibt den Node mit den Control zurück
		/// </summary>
		protected internal XmlNode Ctrls
		{
			get{return this.nodCtrls;}
		}

		/// <summary>
		/// liefert das zu Erzeugende Objekt
		/// </summary>
		protected override ITSTESerializable Element
		{
			// This cast assumes the component implements ITSTESerializable, and it throws if it
			// does not.
			get{return (ITSTESerializable)this.komponente;}
		}

		/// <summary>
		/// Gibt den Node zurück mit den Events
		/// </summary>
		protected internal XmlNode Events
		{
			get{return this.nodEvents;}
		}

		/// <summary>
		/// Liefert alle Attribute die deserialisiert werden können
		/// </summary>
		public override string[] knownAttributes
		{
			get{return knowAttribs(this.nodAttribs);}
		}

		/// <summary>
		/// liefert das Komponente
		/// </summary>
		public IComponent Komponente
		{
			get{return this.komponente;}
		}

		/// <summary>
		/// gibt den Node mit dem Menu zurück
		/// </summary>
		protected internal XmlNode Menu
		{
			get{return this.nodMenu;}
		}

		/// <summary>
		/// Liefert die Serialisierbare Komponente
		/// </summary>
		public ISerializableComponent SerializableComponent
		{
			get
			{
				try
				{
					// A component without ISerializableComponent gives null instead of an
					// exception.
					return (ISerializableComponent)this.komponente;
				}
				catch
				{
					return null;
				}
			}
		}
	}
}
