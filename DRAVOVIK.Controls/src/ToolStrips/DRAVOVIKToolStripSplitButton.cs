/*
 * A ToolStripSplitButton that takes part in the DRAVOVIK serializer. The constructors forward to
 * the base class, and the serializer methods add DropDownButtonWidth on top of the shared
 * drop-down item handling.
 */
using System;
using System.Windows.Forms;
using DRAVOVIK.Serializer;
using System.Drawing;

namespace DRAVOVIK.Controls.ToolStrips
{
    [ToolboxBitmap(typeof(ToolStripSplitButton))]
    public class DRAVOVIKToolStripSplitButton : ToolStripSplitButton,
        DRAVOVIK.Serializer.ISerializableComponent
    {
        private ISerializableEventManager eventmanager;


        public ISerializableEventManager EventManager
        {
            get
            {
                return eventmanager;
            }
            set
            {
                eventmanager = value;
            }
        }

        #region Construktoren

        public DRAVOVIKToolStripSplitButton() 
            : base()
        { }

        public DRAVOVIKToolStripSplitButton(Image Bild)
            : base(Bild)
        { }


        public DRAVOVIKToolStripSplitButton(String Text)
            : base(Text)
        { }

        /// <summary>
        /// Only the Name of the given item is copied; its text, image and drop-down items are not.
        /// </summary>
        public DRAVOVIKToolStripSplitButton(ToolStripItem item)
            : base()
        { this.Name = item.Name; }

        public DRAVOVIKToolStripSplitButton(String Text, Image Bild)
            : base(Text, Bild)
        { }

        public DRAVOVIKToolStripSplitButton(String Text, Image Bild, EventHandler OnClick)
            : base(Text, Bild, OnClick)
        { }

        public DRAVOVIKToolStripSplitButton(String Text, Image Bild, ToolStripItem[] Items)
            : base(Text, Bild, Items)
        { }

        public DRAVOVIKToolStripSplitButton(String Text, Image Bild, EventHandler OnClick, String Name)
            : base(Text, Bild, OnClick, Name)
        { }
        #endregion

        #region properties

        public System.String ClassName
        {
            get
            {
                return "DRAVOVIKToolStripSplitButton";
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the inherited Name.
        /// </summary>
        string ISerializableComponent.Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
        #endregion


        #region Serializable Members

        /// <summary>
        /// Expects a ComponentDeserializer. DropDownButtonWidth is read only when the shared
        /// drop-down item data was restored successfully and the attribute exists.
        /// </summary>
        public bool Deserialize(DRAVOVIK.Serializer.Deserializer Data)
        {
            ComponentDeserializer d = Data as ComponentDeserializer;
            bool result = d.deserializeToolDropDownItem();
            if (result)
            {
                if (d.existsAttribut("DropDownButtonWidth")) { this.DropDownButtonWidth = d.getInt("DropDownButtonWidth"); }
            }
            return result;
        }

		public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
		{
			ComponentSerializer s = Data as ComponentSerializer;
			// A new default button is passed to the shared serializer and also used to tell which
			// values differ from the defaults.
			DRAVOVIKToolStripSplitButton standard = new DRAVOVIKToolStripSplitButton();
			bool result = s.serializeToolStripDropDownItem(standard);

			if (result)
			{
				// The width is written only when it differs from the default instance.
				if (!standard.DropDownButtonWidth.Equals(this.DropDownButtonWidth)) { s.addAttribut("DropDownButtonWidth", this.DropDownButtonWidth); }
			}

			return result;
		}
        #endregion
    }


}
