/*
 * Makes a tool-strip menu item that is written to and restored from the serializer framework.
 * Serialize lets the ComponentSerializer write the drop-down item settings, compared against a new
 * default menu item. It then adds each check and shortcut property that differs from that default.
 * Deserialize restores the drop-down settings through the ComponentDeserializer and then applies
 * only the attributes it finds, leaving the other properties unchanged. Enum values travel as
 * integers and are cast back on reading.
 */
using System;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using DRAVOVIK.Serializer;
using System.ComponentModel.Design;
using DRAVOVIK.Controls.Designers;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;


namespace DRAVOVIK.Controls.ToolStrips
{
	[Designer(typeof(DRAVOVIKRootDesigner), typeof(IRootDesigner))]
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | 
                                       ToolStripItemDesignerAvailability.MenuStrip)]
	[ToolboxBitmap(typeof(ToolStripMenuItem))]
	[DesignTimeVisible(false)]
    public class DRAVOVIKToolStripMenuItem : ToolStripMenuItem, ISerializableComponent, ITSTESerializable
    {
        /// <summary>
        /// Stored for the serializer's use only; this class never reads it, and it is null until
        /// assigned.
        /// </summary>
        private ISerializableEventManager eventmanager;

        public DRAVOVIKToolStripMenuItem()
            : base()
        {
        }

        public DRAVOVIKToolStripMenuItem(Image Bild)
            : base(Bild)
        {
        }

        public DRAVOVIKToolStripMenuItem(string Text)
            : base(Text)
        {
        }

        /// <summary>
        /// The item's Name goes to the base constructor that takes a text, so it becomes this
        /// item's Text; a null item throws NullReferenceException.
        /// </summary>
        public DRAVOVIKToolStripMenuItem(ToolStripItem item)
            : base(item.Name) { }

        public DRAVOVIKToolStripMenuItem(String Text, Image Bild) :
            base(Text, Bild)
        { }

        public DRAVOVIKToolStripMenuItem(String Text, Image Bild, EventHandler OnClick) :
            base(Text, Bild, OnClick)
        { }

        public DRAVOVIKToolStripMenuItem(String Text, Image Bild, ToolStripItem[] Items) :
            base(Text, Bild, Items)
        { }

        public DRAVOVIKToolStripMenuItem(String Text, Image Bild, EventHandler OnClick, String Name) :
            base(Text, Bild, OnClick, Name)
        { }

        public DRAVOVIKToolStripMenuItem(String Text, Image Bild, EventHandler OnClick, Keys Key) :
            base(Text, Bild, OnClick, Key)
        { }

        #region ISerializableComponent Members

        /// <summary>
        /// Data must be a ComponentDeserializer; otherwise the as cast yields null and the next
        /// call throws NullReferenceException.
        /// </summary>
        public bool Deserialize(DRAVOVIK.Serializer.Deserializer Data)
        {
            ComponentDeserializer d = Data as ComponentDeserializer;

            // When the drop-down part fails, none of the properties below is changed and false is
            // passed back to the caller.
            bool result = d.deserializeToolDropDownItem();

            if (result)
            {
                if (d.existsAttribut("Checked"))
                {
                    this.Checked = d.getBool("Checked");
                }
                if (d.existsAttribut("CheckOnClick"))
                {
                    this.CheckOnClick = d.getBool("CheckOnClick");
                }
                // Set after Checked, so the stored CheckState wins: Checked true plus CheckState 2
                // ends as Indeterminate.
                if (d.existsAttribut("CheckState"))
                {
                    this.CheckState = (CheckState)d.getInt("CheckState");
                }
                if (d.existsAttribut("ShortcutKeyDisplayString"))
                {
                    this.ShortcutKeyDisplayString = d.getString("ShortcutKeyDisplayString");
                }
                // The integer is cast back to the flag combination written by Serialize; for
                // example Control (131072) plus S (83) is stored as 131155 and restored as Ctrl+S.
                if (d.existsAttribut("ShortcutKeys"))
                {
                    this.ShortcutKeys = (Keys)d.getInt("ShortcutKeys");
                }
                if (d.existsAttribut("ShowShortcutKeys"))
                {
                    this.ShowShortcutKeys = d.getBool("ShowShortcutKeys");
                }
            }

            return result;
        }

        /// <summary>
        /// Data must be a ComponentSerializer, since the as cast gives null for any other
        /// serializer and the next call would throw.
        /// </summary>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            ComponentSerializer s = Data as ComponentSerializer;

            // A new default menu item serves as the baseline: a property is written only when this
            // item's value differs from it.
            DRAVOVIKToolStripMenuItem mu = new DRAVOVIKToolStripMenuItem();
            
            // Nothing is added when writing the drop-down settings fails, and false is returned.
            bool result = s.serializeToolStripDropDownItem(mu);
            
            if (result)
            {
                if (!(mu.Checked.Equals(this.Checked)))
                {
                    s.addAttribut("Checked", this.Checked);
                }
                if (!(mu.CheckOnClick.Equals(this.CheckOnClick)))
                {
                    s.addAttribut("CheckOnClick", this.CheckOnClick);
                }
                if (!(mu.CheckState.Equals(this.CheckState)))
                {
                    s.addAttribut("CheckState", (int)this.CheckState);
                }
                // The null test comes first because Equals is called on this item's own string; a
                // null display string is never written, so on reading the property keeps whatever
                // value it already has.
                if ((this.ShortcutKeyDisplayString != null) && 
                    (!(this.ShortcutKeyDisplayString.Equals(mu.ShortcutKeyDisplayString))))
                {
                    s.addAttribut("ShortcutKeyDisplayString", this.ShortcutKeyDisplayString);
                }
                // Keys is a flags enum, so the whole combination of modifiers and key is written
                // as one integer.
                if (!(mu.ShortcutKeys.Equals(this.ShortcutKeys)))
                {
                    s.addAttribut("ShortcutKeys", (int)this.ShortcutKeys);
                }
                if (!(mu.ShowShortcutKeys.Equals(this.ShowShortcutKeys)))
                {
                    s.addAttribut("ShowShortcutKeys", this.ShowShortcutKeys);
                }
            }

            return result;
        }

        /// <summary>
        /// A fixed literal that is not virtual, so a derived class still returns this name here.
        /// </summary>
        public string ClassName
        {
            get { return "DRAVOVIKToolStripMenuItem"; }
        }

        public ISerializableEventManager EventManager
        {
            get
            {
                return eventmanager;
            }
            set
            {
                this.eventmanager = value;
            }
        }

        /// <summary>
        /// Forwards the interface's Name to the item's Name, so the two can never hold different
        /// values.
        /// </summary>
        string ISerializableComponent.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        #endregion
    }
}
