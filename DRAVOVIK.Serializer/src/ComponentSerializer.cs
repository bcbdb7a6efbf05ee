/*
 * Builds an XML description of a component: each instance owns an "Attribs" element under its
 * component element and writes named values into it through typed addAttribut overloads. Each
 * overload hands the value to the inherited createAttribut and reports success as a non-null
 * result. Windows Forms enums, cursors, paddings, arrange settings, auto-complete lists and image
 * lists are first reduced to an int, string, Point or Rectangle and then routed through those same
 * overloads. The serializeToolStrip methods compare a tool strip item with a default instance
 * looked up by class name and write only the properties that differ. Item collections recurse by
 * creating one child ComponentSerializer per item under a "Collection" node, and event handlers
 * are written once, from the constructor.
 */
namespace DRAVOVIK.Serializer
{
    using System;
    using System.Xml;

    /// <summary>
    /// Relies on the inherited doc, nodElement, Serializable and addImageList members; its own
    /// state is only the Attribs node.
    /// </summary>
    public class ComponentSerializer : DRAVOVIKSerializableSerializer
    {
        /// <summary>
        /// Created once per instance in the constructor and appended to the component element.
        /// Every addAttribut overload and addCollection writes under it, so it must exist before
        /// any value is added.
        /// </summary>
        private XmlNode nodAttribs;

        /// <summary>
        /// Uses the element name "Ctrl". The handler is assigned only after the chained constructor
        /// has run, so the Attribs node and the event serialization are created while addImageList
        /// is still unset. A null handler is accepted: ImageList values are then skipped and
        /// reported as success.
        /// </summary>
        public ComponentSerializer(XmlNode Parent, ISerializableComponent Komponente, Serializer.addIL Handler) : this(Parent, Komponente, "Ctrl")
        {
            this.addImageList = Handler;
        }

        /// <summary>
        /// Subclasses can choose a different element name here. The Attribs node is appended to the
        /// component element before the event serializer is given that same element as its parent.
        /// </summary>
        protected internal ComponentSerializer(XmlNode Parent, ISerializableComponent Komponente, string NodeName) : base(Parent, NodeName, Komponente)
        {
            this.nodAttribs = this.doc.CreateElement("Attribs");
            this.nodElement.AppendChild(this.nodAttribs);
            // Events are written here, before any attribute, so callers never invoke event
            // serialization themselves.
            this.serializeEvents(Komponente);
        }

        /// <summary>
        /// Pattern shared by every direct overload below: the value goes with the Attribs node to
        /// the inherited createAttribut, which decides how it becomes XML. A non-null result counts
        /// as true and null as false. This overload, like the StringCollection, DashCap, DashStyle
        /// and gradient or hatch brush ones, is declared virtual here rather than overriding, so
        /// subclasses may override it.
        /// </summary>
        public bool addAttribut(string Name, ITSTESerializable Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, bool Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, byte Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, char Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        /// <summary>
        /// Declared virtual in this class rather than overriding, so the base type has no matching
        /// member for a StringCollection value.
        /// </summary>
        public virtual bool addAttribut(string Name, System.Collections.Specialized.StringCollection Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, decimal Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, double Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.Brush Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.Color Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.ContentAlignment Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.DashCap Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.DashStyle Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.HatchBrush Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.LinearGradientBrush Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public virtual bool addAttribut(string Name, System.Drawing.Drawing2D.PathGradientBrush Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.Font Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.Icon Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.Image Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.Pen Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        /// <summary>
        /// Target of the arrange overload, which encodes each starting position and direction pair
        /// as a Point, so overriding this also changes how arrange settings are stored.
        /// </summary>
        public override bool addAttribut(string Name, System.Drawing.Point Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.PointF Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        /// <summary>
        /// Target of the Padding overload, so overriding this also changes how Margin and Padding
        /// values are stored.
        /// </summary>
        public override bool addAttribut(string Name, System.Drawing.Rectangle Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.RectangleF Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.Size Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.SizeF Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.SolidBrush Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.TextureBrush Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, short Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        /// <summary>
        /// Target of every Windows Forms enum overload and of the numeric cursor codes, so
        /// overriding this changes how all of those are stored.
        /// </summary>
        public override bool addAttribut(string Name, int Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, long Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, sbyte Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, float Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        /// <summary>
        /// Target of the cursor fallback text, the joined auto-complete list and the string
        /// returned by the image list handler, so overriding this affects those paths as well.
        /// </summary>
        public override bool addAttribut(string Name, string Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, ushort Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, uint Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, ulong Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, byte[] Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, System.Drawing.Point[] Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        public override bool addAttribut(string Name, string[] Wert)
        {
            return (null != base.createAttribut(this.nodAttribs, Name, Wert));
        }

        /// <summary>
        /// Each enum overload of this shape stores the enum's underlying numeric value through the
        /// virtual int overload, so a subclass override of the int overload applies here too.
        /// </summary>
        public virtual bool addAttribut(string Name, System.Windows.Forms.AccessibleRole Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        /// <summary>
        /// Flag combinations are stored as one number: Top | Left is 1 | 4 = 5.
        /// </summary>
        public virtual bool addAttribut(string Name, System.Windows.Forms.AnchorStyles Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.Appearance Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        /// <summary>
        /// Stores the whole list as one string attribute rather than as a Collection node.
        /// </summary>
        public virtual bool addAttribut(string Name, System.Windows.Forms.AutoCompleteStringCollection Wert)
        {
            // Null is reported as success and writes nothing, unlike the Cursor overload, which
            // returns false on null.
            if (Wert == null)
            {
                return true;
            }
            // The capacity of 500 is only an initial size; the builder grows for longer lists.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(500);
            foreach (string text in Wert)
            {
                // Each entry is encoded before joining, so a '~' inside an entry does not split
                // it, provided the encoder's output never contains '~'. Two entries x and y give
                // encode(x)~encode(y)~ before the trim below.
                builder.Append(DRAVOVIK.Serializer.Support.Base64.encode(text));
                builder.Append('~');
            }
            // Removes the trailing separator. An empty collection leaves the builder empty and
            // writes an empty string attribute rather than nothing.
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1);
            }
            return this.addAttribut(Name, builder.ToString());
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.BorderStyle Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.ButtonBorderStyle Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.CharacterCasing Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        /// <summary>
        /// Stores standard cursors as small integer codes and any other cursor as encoded converter
        /// text.
        /// </summary>
        public virtual bool addAttribut(string Name, System.Windows.Forms.Cursor Wert)
        {
            bool flag = false;
            // Null writes nothing and reports failure.
            if (Wert == null)
            {
                return flag;
            }
            // The standard cursors are tested in a fixed order and the first match wins. The codes
            // run from 1 to 28; the hex literals 0x10 to 0x1c are just 16 to 28, with 20 written
            // in decimal. These numbers are the stored form, so changing one changes what is
            // written for that cursor.
            if (Wert.Equals(System.Windows.Forms.Cursors.Default))
            {
                return this.addAttribut(Name, 1);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.WaitCursor))
            {
                return this.addAttribut(Name, 2);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.Hand))
            {
                return this.addAttribut(Name, 3);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.AppStarting))
            {
                return this.addAttribut(Name, 4);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.Arrow))
            {
                return this.addAttribut(Name, 5);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.Cross))
            {
                return this.addAttribut(Name, 6);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.Help))
            {
                return this.addAttribut(Name, 7);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.HSplit))
            {
                return this.addAttribut(Name, 8);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.IBeam))
            {
                return this.addAttribut(Name, 9);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.No))
            {
                return this.addAttribut(Name, 10);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.NoMove2D))
            {
                return this.addAttribut(Name, 11);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.NoMoveHoriz))
            {
                return this.addAttribut(Name, 12);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.NoMoveVert))
            {
                return this.addAttribut(Name, 13);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.PanEast))
            {
                return this.addAttribut(Name, 14);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.PanNE))
            {
                return this.addAttribut(Name, 15);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.PanNorth))
            {
                return this.addAttribut(Name, 0x10);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.PanNW))
            {
                return this.addAttribut(Name, 0x11);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.PanSE))
            {
                return this.addAttribut(Name, 0x12);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.PanSouth))
            {
                return this.addAttribut(Name, 0x13);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.PanSW))
            {
                return this.addAttribut(Name, 20);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.PanWest))
            {
                return this.addAttribut(Name, 0x15);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.SizeAll))
            {
                return this.addAttribut(Name, 0x16);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.SizeNESW))
            {
                return this.addAttribut(Name, 0x17);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.SizeNS))
            {
                return this.addAttribut(Name, 0x18);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.SizeNWSE))
            {
                return this.addAttribut(Name, 0x19);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.SizeWE))
            {
                return this.addAttribut(Name, 0x1a);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.UpArrow))
            {
                return this.addAttribut(Name, 0x1b);
            }
            if (Wert.Equals(System.Windows.Forms.Cursors.VSplit))
            {
                return this.addAttribut(Name, 0x1c);
            }
            // Any cursor not matched above is turned into its invariant converter string,
            // Base64-encoded and stored through the string overload, so it is stored as text
            // rather than as a number.
            string text1 = new System.Windows.Forms.CursorConverter().ConvertToInvariantString(Wert);
            string text = DRAVOVIK.Serializer.Support.Base64.encode(text1);
            return this.addAttribut(Name, text);
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.DockStyle Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.FlatStyle Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.FormBorderStyle Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.HorizontalAlignment Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        /// <summary>
        /// The handler receives the list, which may be null, and returns the string to store. A
        /// null return writes nothing and reports false. With no handler, nothing is written and
        /// the call reports true.
        /// </summary>
        public virtual bool addAttribut(string Name, System.Windows.Forms.ImageList Wert)
        {
            bool flag = false;
            if (this.addImageList != null)
            {
                string guid = this.addImageList(Wert);
                if (guid != null)
                {
                    flag = this.addAttribut(Name, guid);
                }
                return flag;
            }
            return true;
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.ImeMode Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.Orientation Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        /// <summary>
        /// Packs the four edges into a Rectangle's X, Y, Width and Height fields in the order left,
        /// top, right, bottom. Padding(3, 5, 7, 9) is written as Rectangle(3, 5, 7, 9).
        /// </summary>
        public virtual bool addAttribut(string Name, System.Windows.Forms.Padding Wert)
        {
            return this.addAttribut(Name, new System.Drawing.Rectangle(Wert.Left, Wert.Top, Wert.Right, Wert.Bottom));
        }

        public virtual bool addAttribut(string Name, System.Windows.Forms.RightToLeft Wert)
        {
            return this.addAttribut(Name, (int) Wert);
        }

        /// <summary>
        /// Writes the collection as a "Collection" node holding one nested component element per
        /// item.
        /// </summary>
        public virtual bool addAttribut(string Name, System.Windows.Forms.ToolStripItemCollection Wert)
        {
            bool flag = true;
            // Wert must not be null, since GetType is called on it. The node's Class attribute
            // receives the collection's runtime type name.
            XmlNode nodParent = this.addCollection(Name, Wert.GetType().FullName);
            foreach (System.Windows.Forms.ToolStripItem item in Wert)
            {
                // Items whose type fails the support check are skipped without notice, so the
                // nested list can be shorter than the collection.
                if (DRAVOVIK.Serializer.Support.ComponentSupport.Support.isSerializableComponent(item.GetType()))
                {
                    ISerializableComponent tFCObjekt = item as ISerializableComponent;
                    // Each child gets its own serializer with the Collection node as parent and
                    // the same image list handler. Its constructor therefore creates a "Ctrl"
                    // element and writes that item's events before Serialize runs.
                    ComponentSerializer serializer = new ComponentSerializer(nodParent, tFCObjekt, this.addImageList);
                    // Serialize sits on the left of &&, so it runs for every item even after an
                    // earlier item returned false.
                    flag = tFCObjekt.Serialize(serializer) && flag;
                }
            }
            return true;
        }

        /// <summary>
        /// Encodes a starting position and direction pair as a Point stored through the Point
        /// overload. For example, BottomRight with Down is written as (2, 4).
        /// </summary>
        public virtual bool addAttribut(string Name, System.Windows.Forms.ArrangeDirection DirectionWert, System.Windows.Forms.ArrangeStartingPosition PositionWert)
        {
            bool flag = false;
            System.Windows.Forms.ArrangeStartingPosition positionWert = PositionWert;
            switch (positionWert)
            {
                case System.Windows.Forms.ArrangeStartingPosition.BottomLeft:
                {
                    System.Windows.Forms.ArrangeDirection directionWert = DirectionWert;
                    switch (directionWert)
                    {
                        case System.Windows.Forms.ArrangeDirection.Left:
                            return this.addAttribut(Name, new System.Drawing.Point(1, 3));

                        case System.Windows.Forms.ArrangeDirection.Down:
                            return this.addAttribut(Name, new System.Drawing.Point(1, 4));

                        // For each corner position, directions other than Left and Down write
                        // nothing and return false.
                        default:
                            return flag;
                    }
                }
                case System.Windows.Forms.ArrangeStartingPosition.BottomRight:
                {
                    System.Windows.Forms.ArrangeDirection arrangeDirection1 = DirectionWert;
                    switch (arrangeDirection1)
                    {
                        case System.Windows.Forms.ArrangeDirection.Left:
                            return this.addAttribut(Name, new System.Drawing.Point(2, 2));

                        case System.Windows.Forms.ArrangeDirection.Down:
                            return this.addAttribut(Name, new System.Drawing.Point(2, 4));

                        default:
                            return flag;
                    }
                }
                case System.Windows.Forms.ArrangeStartingPosition.TopLeft:
                {
                    System.Windows.Forms.ArrangeDirection directionWert = DirectionWert;
                    switch (directionWert)
                    {
                        case System.Windows.Forms.ArrangeDirection.Left:
                            return this.addAttribut(Name, new System.Drawing.Point(4, 3));

                        case System.Windows.Forms.ArrangeDirection.Down:
                            return this.addAttribut(Name, new System.Drawing.Point(4, 1));

                        default:
                            return flag;
                    }
                }
                case System.Windows.Forms.ArrangeStartingPosition.TopRight:
                {
                    System.Windows.Forms.ArrangeDirection arrangeDirection1 = DirectionWert;
                    switch (arrangeDirection1)
                    {
                        case System.Windows.Forms.ArrangeDirection.Left:
                            return this.addAttribut(Name, new System.Drawing.Point(5, 2));

                        case System.Windows.Forms.ArrangeDirection.Down:
                            return this.addAttribut(Name, new System.Drawing.Point(5, 1));

                        default:
                            return flag;
                    }
                }
                // Hide is written as (3, 1) whatever the direction.
                case System.Windows.Forms.ArrangeStartingPosition.Hide:
                    return this.addAttribut(Name, new System.Drawing.Point(3, 1));
            }
            // Any position value not matched above falls through to (4, 1), the same point TopLeft
            // with Down produces.
            return this.addAttribut(Name, new System.Drawing.Point(4, 1));
        }

        /// <summary>
        /// Creates a "Collection" element carrying Class and Name attributes and appends it under
        /// Attribs. It returns the element so callers can hang nested component elements off it.
        /// The element comes from the Attribs node's own document, so it always belongs to the same
        /// document.
        /// </summary>
        protected virtual XmlNode addCollection(string Name, string TFCObjektName)
        {
            XmlNode node = this.Attribs.OwnerDocument.CreateElement("Collection");
            XmlAttribute node2 = this.Attribs.OwnerDocument.CreateAttribute("Class");
            node2.Value = TFCObjektName;
            node.Attributes.Append(node2);
            XmlAttribute node3 = this.Attribs.OwnerDocument.CreateAttribute("Name");
            node3.Value = Name;
            node.Attributes.Append(node3);
            this.Attribs.AppendChild(node);
            return node;
        }

        /// <summary>
        /// The interface is found by its full name with case-sensitive matching, so only components
        /// implementing it get events. A null EventManager writes nothing.
        /// </summary>
        private void serializeEvents(ITSTESerializable Serializable)
        {
            if (Serializable.GetType().GetInterface("DRAVOVIK.Serializer.ISerializableComponent", false) != null)
            {
                ISerializableComponent serializable = (ISerializableComponent) Serializable;
                if (serializable.EventManager != null)
                {
                    // The event serializer is parented to the component element, not to Attribs,
                    // so event data sits beside the Attribs node.
                    EventManagerSerializer serializer = new EventManagerSerializer(this.nodElement, serializable.EventManager);
                    serializable.EventManager.Serialize(serializer);
                }
            }
        }

        /// <summary>
        /// The default instance is looked up by the component's class name. The as-cast yields null
        /// when the lookup returns null or an object of another type, and the overload then reports
        /// false.
        /// </summary>
        public virtual bool serializeToolStripControlHost()
        {
            System.Windows.Forms.ToolStripControlHost defaultToolStripControlHost = DRAVOVIK.Serializer.Support.ComponentSupport.Support.getComponent(this.Serializable.ClassName) as System.Windows.Forms.ToolStripControlHost;
            return this.serializeToolStripControlHost(defaultToolStripControlHost);
        }

        /// <summary>
        /// Writes the general item properties first and compares the host-specific ones only when
        /// that step succeeded. If the component is a tool strip item but not a control host, the
        /// result is true with only the item properties written.
        /// </summary>
        public virtual bool serializeToolStripControlHost(System.Windows.Forms.ToolStripControlHost DefaultToolStripControlHost)
        {
            bool flag = this.serializeToolStripItem(DefaultToolStripControlHost);
            if (flag)
            {
                System.Windows.Forms.ToolStripControlHost serializable = this.Serializable as System.Windows.Forms.ToolStripControlHost;
                if ((serializable == null) || (DefaultToolStripControlHost == null))
                {
                    return flag;
                }
                try
                {
                    // CausesValidation and ControlAlign follow the same rule: each is written only
                    // when it differs from the default.
                    if (!DefaultToolStripControlHost.CausesValidation.Equals(serializable.CausesValidation))
                    {
                        this.addAttribut("CausesValidation", serializable.CausesValidation);
                    }
                    if (!DefaultToolStripControlHost.ControlAlign.Equals(serializable.ControlAlign))
                    {
                        this.addAttribut("ControlAlign", serializable.ControlAlign);
                    }
                }
                catch (Exception)
                {
                    // An exception turns the result into false, but attributes written before it
                    // remain in the document.
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Same default lookup as the control host variant, cast to a drop-down item.
        /// </summary>
        public virtual bool serializeToolStripDropDownItem()
        {
            System.Windows.Forms.ToolStripDropDownItem defaultToolStripDropDownItem = DRAVOVIK.Serializer.Support.ComponentSupport.Support.getComponent(this.Serializable.ClassName) as System.Windows.Forms.ToolStripDropDownItem;
            return this.serializeToolStripDropDownItem(defaultToolStripDropDownItem);
        }

        /// <summary>
        /// Layers the drop-down properties on top of serializeToolStripItem, with the same early
        /// exit and exception handling as the control host variant.
        /// </summary>
        public virtual bool serializeToolStripDropDownItem(System.Windows.Forms.ToolStripDropDownItem DefaultToolStripDropDownItem)
        {
            bool flag = this.serializeToolStripItem(DefaultToolStripDropDownItem);
            if (flag)
            {
                System.Windows.Forms.ToolStripDropDownItem serializable = this.Serializable as System.Windows.Forms.ToolStripDropDownItem;
                if ((serializable == null) || (DefaultToolStripDropDownItem == null))
                {
                    return flag;
                }
                try
                {
                    if (!DefaultToolStripDropDownItem.DropDownDirection.Equals(serializable.DropDownDirection))
                    {
                        // No overload exists for the drop-down direction enum, so it is cast to
                        // int explicitly.
                        this.addAttribut("DropDownDirection", (int) serializable.DropDownDirection);
                    }
                    // When Equals reports a difference, the whole item list is written as a nested
                    // Collection node, not just the items that changed.
                    if ((serializable != null) && !serializable.DropDownItems.Equals(DefaultToolStripDropDownItem.DropDownItems))
                    {
                        this.addAttribut("DropDownItems", serializable.DropDownItems);
                    }
                }
                catch (Exception)
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Entry point for plain tool strip items. A lookup that yields null or another type makes
        /// the overload return false without writing anything.
        /// </summary>
        public virtual bool serializeToolStripItem()
        {
            System.Windows.Forms.ToolStripItem defaultToolStripItem = DRAVOVIK.Serializer.Support.ComponentSupport.Support.getComponent(this.Serializable.ClassName) as System.Windows.Forms.ToolStripItem;
            return this.serializeToolStripItem(defaultToolStripItem);
        }

        /// <summary>
        /// Writes only properties that differ from the supplied default instance. The results of
        /// the individual addAttribut calls are ignored, so true means only that both objects were
        /// usable and no exception occurred.
        /// </summary>
        public virtual bool serializeToolStripItem(System.Windows.Forms.ToolStripItem DefaultToolStripItem)
        {
            System.Windows.Forms.ToolStripItem serializable = this.Serializable as System.Windows.Forms.ToolStripItem;
            // If the component is not a tool strip item or no default is available, nothing is
            // written and the result is false.
            bool flag = (serializable != null) && (DefaultToolStripItem != null);
            if (flag)
            {
                try
                {
                    // For properties checked this way (the accessibility strings, BackgroundImage,
                    // Image and ToolTipText), a null on the item is never written, even when the
                    // default holds a value. A non-null value is compared with the item's own
                    // Equals.
                    if ((serializable.AccessibleDefaultActionDescription != null) && !serializable.AccessibleDefaultActionDescription.Equals(DefaultToolStripItem.AccessibleDefaultActionDescription))
                    {
                        this.addAttribut("AccessibleDefaultActionDescription", serializable.AccessibleDefaultActionDescription);
                    }
                    if ((serializable.AccessibleDescription != null) && !serializable.AccessibleDescription.Equals(DefaultToolStripItem.AccessibleDescription))
                    {
                        this.addAttribut("AccessibleDescription", serializable.AccessibleDescription);
                    }
                    if ((serializable.AccessibleName != null) && !serializable.AccessibleName.Equals(DefaultToolStripItem.AccessibleName))
                    {
                        this.addAttribut("AccessibleName", serializable.AccessibleName);
                    }
                    // AccessibleRole, Anchor, Dock and RightToLeft have dedicated overloads that
                    // also end as int. Enums without one, such as Alignment, are cast to int here.
                    if (!DefaultToolStripItem.AccessibleRole.Equals(serializable.AccessibleRole))
                    {
                        this.addAttribut("AccessibleRole", serializable.AccessibleRole);
                    }
                    if (!DefaultToolStripItem.Alignment.Equals(serializable.Alignment))
                    {
                        this.addAttribut("Alignment", (int) serializable.Alignment);
                    }
                    // Value properties are compared on the default side. Copying to a local only
                    // gives Equals a receiver and does not change the outcome.
                    bool allowDrop = DefaultToolStripItem.AllowDrop;
                    if (!allowDrop.Equals(serializable.AllowDrop))
                    {
                        this.addAttribut("AllowDrop", serializable.AllowDrop);
                    }
                    if (!DefaultToolStripItem.Anchor.Equals(serializable.Anchor))
                    {
                        this.addAttribut("Anchor", serializable.Anchor);
                    }
                    bool autoSize = DefaultToolStripItem.AutoSize;
                    if (!autoSize.Equals(serializable.AutoSize))
                    {
                        this.addAttribut("AutoSize", serializable.AutoSize);
                    }
                    bool autoToolTip = DefaultToolStripItem.AutoToolTip;
                    if (!autoToolTip.Equals(serializable.AutoToolTip))
                    {
                        this.addAttribut("AutoToolTip", serializable.AutoToolTip);
                    }
                    bool available = DefaultToolStripItem.Available;
                    if (!available.Equals(serializable.Available))
                    {
                        this.addAttribut("Available", serializable.Available);
                    }
                    System.Drawing.Color backColor = DefaultToolStripItem.BackColor;
                    if (!backColor.Equals(serializable.BackColor))
                    {
                        this.addAttribut("BackColor", serializable.BackColor);
                    }
                    if ((serializable.BackgroundImage != null) && !serializable.BackgroundImage.Equals(DefaultToolStripItem.BackgroundImage))
                    {
                        this.addAttribut("BackgroundImage", serializable.BackgroundImage);
                    }
                    if (!DefaultToolStripItem.BackgroundImageLayout.Equals(serializable.BackgroundImageLayout))
                    {
                        this.addAttribut("BackgroundImageLayout", (int) serializable.BackgroundImageLayout);
                    }
                    if (!DefaultToolStripItem.DisplayStyle.Equals(serializable.DisplayStyle))
                    {
                        this.addAttribut("DisplayStyle", (int) serializable.DisplayStyle);
                    }
                    if (!DefaultToolStripItem.Dock.Equals(serializable.Dock))
                    {
                        this.addAttribut("Dock", serializable.Dock);
                    }
                    bool doubleClickEnabled = DefaultToolStripItem.DoubleClickEnabled;
                    if (!doubleClickEnabled.Equals(serializable.DoubleClickEnabled))
                    {
                        this.addAttribut("DoubleClickEnabled", serializable.DoubleClickEnabled);
                    }
                    bool enabled = DefaultToolStripItem.Enabled;
                    if (!enabled.Equals(serializable.Enabled))
                    {
                        this.addAttribut("Enabled", serializable.Enabled);
                    }
                    // Here the default's value is the receiver of Equals, so a null Font on the
                    // default would throw and make the whole method return false.
                    if (!DefaultToolStripItem.Font.Equals(serializable.Font))
                    {
                        this.addAttribut("Font", serializable.Font);
                    }
                    System.Drawing.Color foreColor = DefaultToolStripItem.ForeColor;
                    if (!foreColor.Equals(serializable.ForeColor))
                    {
                        this.addAttribut("ForeColor", serializable.ForeColor);
                    }
                    if ((serializable.Image != null) && !serializable.Image.Equals(DefaultToolStripItem.Image))
                    {
                        this.addAttribut("Image", serializable.Image);
                    }
                    if (!DefaultToolStripItem.ImageAlign.Equals(serializable.ImageAlign))
                    {
                        this.addAttribut("ImageAlign", serializable.ImageAlign);
                    }
                    // ImageIndex and ImageKey are compared independently, so both can be written
                    // for one item.
                    int imageIndex = DefaultToolStripItem.ImageIndex;
                    if (!imageIndex.Equals(serializable.ImageIndex))
                    {
                        this.addAttribut("ImageIndex", serializable.ImageIndex);
                    }
                    // As with Name and Text below, the default's value is the receiver, so a null
                    // there throws and is caught.
                    if (!DefaultToolStripItem.ImageKey.Equals(serializable.ImageKey))
                    {
                        this.addAttribut("ImageKey", serializable.ImageKey);
                    }
                    if (!DefaultToolStripItem.ImageScaling.Equals(serializable.ImageScaling))
                    {
                        this.addAttribut("ImageScaling", (int) serializable.ImageScaling);
                    }
                    if (!DefaultToolStripItem.ImageTransparentColor.Equals(serializable.ImageTransparentColor))
                    {
                        this.addAttribut("ImageTransparentColor", serializable.ImageTransparentColor);
                    }
                    System.Windows.Forms.Padding margin = DefaultToolStripItem.Margin;
                    if (!margin.Equals(serializable.Margin))
                    {
                        // Margin and Padding pass through the Padding overload and are stored as
                        // Rectangles.
                        this.addAttribut("Margin", serializable.Margin);
                    }
                    if (!DefaultToolStripItem.MergeAction.Equals(serializable.MergeAction))
                    {
                        this.addAttribut("MergeAction", (int) serializable.MergeAction);
                    }
                    if (!DefaultToolStripItem.MergeIndex.Equals(serializable.MergeIndex))
                    {
                        this.addAttribut("MergeIndex", serializable.MergeIndex);
                    }
                    if (!DefaultToolStripItem.Name.Equals(serializable.Name))
                    {
                        this.addAttribut("Name", serializable.Name);
                    }
                    if (!DefaultToolStripItem.Overflow.Equals(serializable.Overflow))
                    {
                        this.addAttribut("Overflow", (int) serializable.Overflow);
                    }
                    if (!DefaultToolStripItem.Padding.Equals(serializable.Padding))
                    {
                        this.addAttribut("Padding", serializable.Padding);
                    }
                    if (!DefaultToolStripItem.RightToLeft.Equals(serializable.RightToLeft))
                    {
                        this.addAttribut("RightToLeft", serializable.RightToLeft);
                    }
                    bool rightToLeftAutoMirrorImage = DefaultToolStripItem.RightToLeftAutoMirrorImage;
                    if (!rightToLeftAutoMirrorImage.Equals(serializable.RightToLeftAutoMirrorImage))
                    {
                        this.addAttribut("RightToLeftAutoMirrorImage", serializable.RightToLeftAutoMirrorImage);
                    }
                    if (!DefaultToolStripItem.Size.Equals(serializable.Size))
                    {
                        this.addAttribut("Size", serializable.Size);
                    }
                    if (!DefaultToolStripItem.Text.Equals(serializable.Text))
                    {
                        this.addAttribut("Text", serializable.Text);
                    }
                    if (!DefaultToolStripItem.TextAlign.Equals(serializable.TextAlign))
                    {
                        this.addAttribut("TextAlign", serializable.TextAlign);
                    }
                    if (!DefaultToolStripItem.TextDirection.Equals(serializable.TextDirection))
                    {
                        this.addAttribut("TextDirection", (int) serializable.TextDirection);
                    }
                    if (!DefaultToolStripItem.TextImageRelation.Equals(serializable.TextImageRelation))
                    {
                        this.addAttribut("TextImageRelation", (int) serializable.TextImageRelation);
                    }
                    // A null ToolTipText on the item is skipped, even when the default has text.
                    if ((serializable.ToolTipText != null) && !serializable.ToolTipText.Equals(DefaultToolStripItem.ToolTipText))
                    {
                        this.addAttribut("ToolTipText", serializable.ToolTipText);
                    }
                    bool visible = DefaultToolStripItem.Visible;
                    if (!visible.Equals(serializable.Visible))
                    {
                        this.addAttribut("Visible", serializable.Visible);
                    }
                }
                catch (Exception)
                {
                    // Attributes already written before the exception stay in the document, so a
                    // false result may leave a partial attribute list.
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Gives subclasses and the assembly the node that addCollection and every attribute write
        /// targets.
        /// </summary>
        protected internal XmlNode Attribs
        {
            get
            {
                return this.nodAttribs;
            }
        }
    }
}
