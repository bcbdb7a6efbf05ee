/*
 * Makes a tool-strip button that can be written to and restored from the serializer framework, on
 * top of all the normal button behaviour. Serialize first lets the ComponentSerializer write the
 * shared tool-strip item settings, then adds the Checked, CheckOnClick and CheckState values, but
 * only those that differ from a freshly built button. Deserialize mirrors this: the
 * ComponentDeserializer restores the item settings, then each check value is applied only if its
 * attribute is present, so missing attributes keep the current value.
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
	[Designer("System.Windows.Forms.Design.ToolStripItemDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
	[ToolboxBitmap(typeof(ToolStripButton))]
	public class DRAVOVIKToolStripButton : ToolStripButton, ISerializableComponent, ITSTESerializable
	{
		/// <summary>
		/// Held only so the serializer can attach an event manager; nothing in this class reads it,
		/// and it stays null until the setter runs.
		/// </summary>
		private ISerializableEventManager eventmanager;
		public DRAVOVIKToolStripButton()
		{
		}

		public DRAVOVIKToolStripButton(System.Drawing.Image Bild)
			: base(Bild)
		{ }

		public DRAVOVIKToolStripButton(string Text)
            : base(Text)
		{ }

        /// <summary>
        /// The item's Name is passed to the base constructor that takes a text, so it becomes this
        /// button's Text, not its Name; a null item throws NullReferenceException.
        /// </summary>
        public DRAVOVIKToolStripButton(ToolStripItem item)
            : base(item.Name)
        { }

		public DRAVOVIKToolStripButton(string Text, System.Drawing.Image Bild)
			: base(Text, Bild)
		{ }

		public DRAVOVIKToolStripButton(string Text, System.Drawing.Image Bild, EventHandler OnClick)
			: base(Text, Bild, OnClick)
		{ }

		public DRAVOVIKToolStripButton(string Text, System.Drawing.Image Bild, EventHandler OnClick, string Name)
			: base(Text, Bild, OnClick, Name)
		{ }

        #region ISerializableComponent Members

        /// <summary>
        /// Data must be a ComponentDeserializer: the as cast gives null otherwise, and the first
        /// call then throws NullReferenceException.
        /// </summary>
        public bool Deserialize(DRAVOVIK.Serializer.Deserializer Data)
        {
            ComponentDeserializer d = Data as ComponentDeserializer;

            // If restoring the base item settings fails, no check value is touched and false is
            // returned.
            bool result = d.deserializeToolStripItem();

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
                // CheckState is applied last, so it decides the final state: a stored Checked true
                // followed by CheckState 2 (Indeterminate) leaves the button indeterminate.
                if (d.existsAttribut("CheckState"))
                {
                    this.CheckState = (CheckState)d.getInt("CheckState");
                }
            }

            return result;
        }

        /// <summary>
        /// Data must be a ComponentSerializer, for the same reason as in Deserialize.
        /// </summary>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            ComponentSerializer s = Data as ComponentSerializer;

            // A default-constructed button is the reference for what counts as unchanged; it is
            // also handed to serializeToolStripItem.
            DRAVOVIKToolStripButton btn = new DRAVOVIKToolStripButton();
            
            bool result = s.serializeToolStripItem(btn);
            
            if (result)
            {
                // Only values that differ from the default are written, so a default button adds
                // no check attributes and Deserialize leaves those properties as they are.
                if (!(btn.Checked.Equals(this.Checked)))
                {
                    s.addAttribut("Checked", this.Checked);
                }
                if (!(btn.CheckOnClick.Equals(this.CheckOnClick)))
                {
                    s.addAttribut("CheckOnClick", this.CheckOnClick);
                }
                if (!(btn.CheckState.Equals(this.CheckState)))
                {
                    // The enum is stored as its integer, for example Checked as 1, and Deserialize
                    // casts it back.
                    s.addAttribut("CheckState", (int)this.CheckState);
                }
            }

            return result;
        }

        /// <summary>
        /// A fixed literal; the property is not virtual, so a derived class still reports this name
        /// through it.
        /// </summary>
        public string ClassName
        {
            get { return "DRAVOVIKToolStripButton"; }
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
        /// Explicit implementation that forwards to the item's own Name, so both names always read
        /// and write the same value.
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
