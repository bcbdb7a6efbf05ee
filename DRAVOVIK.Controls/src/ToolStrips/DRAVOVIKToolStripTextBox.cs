/*
 * Makes a tool-strip text box that is written to and restored from the serializer framework.
 * Serialize uses a new default text box as the baseline. The ComponentSerializer first writes the
 * control-host settings, then this class adds each text-box property whose value differs from that
 * baseline, with enums written as integers. Deserialize restores the host settings through the
 * ComponentDeserializer first. It then sets only the text-box properties whose attributes exist,
 * in a fixed order in which the selection comes after the text content. A missing attribute leaves
 * the property at its current value, so restoring into a new instance gives defaults for
 * everything that was not written.
 */
using System;
using System.Drawing;
using DRAVOVIK.Serializer;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace DRAVOVIK.Controls.ToolStrips
{
	[DesignTimeVisible(false)]
	[ToolboxBitmap(typeof(ToolStripTextBox))]
	public class DRAVOVIKToolStripTextBox : ToolStripTextBox, ISerializableComponent, ITSTESerializable
	{
        /// <summary>
        /// Stored only for the serializer; nothing in this class reads it, and it is null until
        /// set.
        /// </summary>
        private ISerializableEventManager eventmanager;

		public DRAVOVIKToolStripTextBox()
			: base()
		{}

		/// <summary>
		/// Unlike the button and menu item, the base constructor taking one string sets the Name
		/// here, not the Text.
		/// </summary>
		public DRAVOVIKToolStripTextBox(string Name)
			: base(Name)	
		{}

		public DRAVOVIKToolStripTextBox(Control control)
			: base(control)	
		{}

        /// <summary>
        /// The item's Name goes to the base constructor that takes a name, so the new text box gets
        /// the same Name; a null item throws NullReferenceException.
        /// </summary>
        public DRAVOVIKToolStripTextBox(ToolStripItem item)
            : base(item.Name)
        { }

        #region ISerializableComponent Members

        /// <summary>
        /// Data has to be a ComponentDeserializer; with anything else the as cast gives null and
        /// the next call throws NullReferenceException.
        /// </summary>
        public bool Deserialize(DRAVOVIK.Serializer.Deserializer Data)
        {
            ComponentDeserializer d = Data as ComponentDeserializer;

            // If restoring the host settings fails, no text-box property is changed and false is
            // returned.
            bool result = d.deserializeToolStripControlHost();

            if (result)
            {
                if (d.existsAttribut("AcceptsReturn"))
                {
                    this.AcceptsReturn = d.getBool("AcceptsReturn");
                }
                if (d.existsAttribut("AcceptsTab"))
                {
                    this.AcceptsTab = d.getBool("AcceptsTab");
                }
                if (d.existsAttribut("AutoCompleteCustomSource"))
                {
                    // The collection read from the data replaces the current custom source object
                    // instead of being merged into it.
                    this.AutoCompleteCustomSource = d.getAutoCompleteStringCollection("AutoCompleteCustomSource");
                }

                if (d.existsAttribut("AutoCompleteMode"))
                {
                    // The integers are cast straight back to the enums, so they must be values
                    // Serialize wrote from those same enums.
                    this.AutoCompleteMode = (AutoCompleteMode)d.getInt("AutoCompleteMode");
                }

                if (d.existsAttribut("AutoCompleteSource"))
                {
                    this.AutoCompleteSource = (AutoCompleteSource)d.getInt("AutoCompleteSource");
                }

                if (d.existsAttribut("BorderStyle"))
                {
                    this.BorderStyle = (BorderStyle)d.getInt("BorderStyle");
                }

                if (d.existsAttribut("CharacterCasing"))
                {
                    this.CharacterCasing = (CharacterCasing)d.getInt("CharacterCasing");
                }

                if (d.existsAttribut("HideSelection"))
                {
                    this.HideSelection = d.getBool("HideSelection");
                }

                if (d.existsAttribut("Lines"))
                {
                    // Lines replaces the whole text, one entry per line, before the length, mode
                    // and selection values below are applied.
                    this.Lines = d.getStringArray("Lines");
                }

                if (d.existsAttribut("MaxLength"))
                {
                    // MaxLength is set after the text, so it limits later typing and does not
                    // shorten text that is already restored.
                    this.MaxLength = d.getInt("MaxLength");
                }

                if (d.existsAttribut("Modified"))
                {
                    this.Modified = d.getBool("Modified");
                }

                if (d.existsAttribut("Multiline"))
                {
                    this.Multiline = d.getBool("Multiline");
                }

                if (d.existsAttribut("ReadOnly"))
                {
                    this.ReadOnly = d.getBool("ReadOnly");
                }

                // The selection values are applied after the text, since they refer to positions
                // within it. SelectedText is already part of the restored text and is not applied;
                // the stored start and length mark it again.
                if (d.existsAttribut("SelectionLength"))
                {
                    // Setting the length keeps the current start, and setting the start keeps the
                    // current length. Length 3 then start 5 therefore selects characters 5 to 7,
                    // as long as the text is that long.
                    this.SelectionLength = d.getInt("SelectionLength");
                }

                if (d.existsAttribut("SelectionStart"))
                {
                    this.SelectionStart = d.getInt("SelectionStart");
                }

                if (d.existsAttribut("ShortcutsEnabled"))
                {
                    this.ShortcutsEnabled = d.getBool("ShortcutsEnabled");
                }

                if (d.existsAttribut("TextBoxTextAlign"))
                {
                    // Stored as the integer of HorizontalAlignment and cast back here.
                    this.TextBoxTextAlign = (HorizontalAlignment)d.getInt("TextBoxTextAlign");
                }

                if (d.existsAttribut("WordWrap"))
                {
                    this.WordWrap = d.getBool("WordWrap");
                }
            }

            return (result);
        }

        /// <summary>
        /// The serializer used here is a ComponentSerializer, as for the button and menu item; the
        /// host settings are written through it before the text-box settings.
        /// </summary>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            // The as cast gives null for any serializer that is not a ComponentSerializer, and the
            // next call would then throw.
            ComponentSerializer s = Data as ComponentSerializer;

            // A default text box is the baseline: only values that differ from it are written, and
            // it is also passed to serializeToolStripControlHost.
            DRAVOVIKToolStripTextBox tb = new DRAVOVIKToolStripTextBox();

            // When writing the host settings fails, no text-box attribute is added and false is
            // returned.
            bool result = s.serializeToolStripControlHost(tb);

            if (result)
            {
                if (!(tb.AcceptsReturn.Equals(this.AcceptsReturn)))
                {
                    s.addAttribut("AcceptsReturn", this.AcceptsReturn);
                }
                if (!(tb.AcceptsTab.Equals(this.AcceptsTab)))
                {
                    s.addAttribut("AcceptsTab", this.AcceptsTab);
                }
                if (!(tb.AutoCompleteCustomSource.Equals(this.AutoCompleteCustomSource)))
                {
                    s.addAttribut("AutoCompleteCustomSource", this.AutoCompleteCustomSource);
                }
                if (!(tb.AutoCompleteMode.Equals(this.AutoCompleteMode)))
                {
                    // Enum properties are written as integers, for example an AutoCompleteMode
                    // value as its number, and Deserialize casts them back.
                    s.addAttribut("AutoCompleteMode", (int)this.AutoCompleteMode);
                }
                if (!(tb.AutoCompleteSource.Equals(this.AutoCompleteSource)))
                {
                    s.addAttribut("AutoCompleteSource", (int)this.AutoCompleteSource);
                }
                if (!(tb.BorderStyle.Equals(this.BorderStyle)))
                {
                    s.addAttribut("BorderStyle", (int)this.BorderStyle);
                }
                if (!(tb.CharacterCasing.Equals(this.CharacterCasing)))
                {
                    s.addAttribut("CharacterCasing", (int)this.CharacterCasing);
                }
                if (!(tb.HideSelection.Equals(this.HideSelection)))
                {
                    s.addAttribut("HideSelection", this.HideSelection);
                }
                if (!(tb.Lines.Equals(this.Lines)))
                {
                    s.addAttribut("Lines", this.Lines);
                }
                if (!(tb.MaxLength.Equals(this.MaxLength)))
                {
                    // Written only when it differs from a new text box's limit, so the default
                    // limit is never stored.
                    s.addAttribut("MaxLength", this.MaxLength);
                }
                if (!(tb.Modified.Equals(this.Modified)))
                {
                    s.addAttribut("Modified", this.Modified);
                }
                if (!(tb.Multiline.Equals(this.Multiline)))
                {
                    s.addAttribut("Multiline", this.Multiline);
                }
                if (!(tb.ReadOnly.Equals(this.ReadOnly)))
                {
                    s.addAttribut("ReadOnly", this.ReadOnly);
                }
                // SelectedText is written here, but Deserialize never reads it; the start and
                // length written below rebuild the selection.
                if (!(tb.SelectedText.Equals(this.SelectedText)))
                {
                    s.addAttribut("SelectedText", this.SelectedText);
                }
                if (!(tb.SelectionLength.Equals(this.SelectionLength)))
                {
                    s.addAttribut("SelectionLength", this.SelectionLength);
                }
                // Start and length are stored separately, each only when it differs from the
                // default; a missing one keeps its current value when read back.
                if (!(tb.SelectionStart.Equals(this.SelectionStart)))
                {
                    s.addAttribut("SelectionStart", this.SelectionStart);
                }
                if (!(tb.ShortcutsEnabled.Equals(this.ShortcutsEnabled)))
                {
                    s.addAttribut("ShortcutsEnabled", this.ShortcutsEnabled);
                }
                if (!(tb.TextBoxTextAlign.Equals(this.TextBoxTextAlign)))
                {
                    s.addAttribut("TextBoxTextAlign", (int)this.TextBoxTextAlign);
                }
                if (!(tb.WordWrap.Equals(this.WordWrap)))
                {
                    s.addAttribut("WordWrap", this.WordWrap);
                }
            }

            return (result);
        }

        /// <summary>
        /// A fixed literal that is not virtual, so a derived class still returns this name here.
        /// </summary>
        public string ClassName
        {
            get { return "DRAVOVIKToolStripTextBox"; }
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
        /// An explicit interface member that reads and writes the item's own Name, so the
        /// serializer and the designer always see the same value.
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
