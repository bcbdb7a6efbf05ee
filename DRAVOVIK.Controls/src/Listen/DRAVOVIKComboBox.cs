/*
 * Lets a WinForms combo box save its list settings, items, selection and text through the
 * serializer and restore them. Serialize writes the shared default attributes and then each
 * property that differs from a freshly constructed combo box, with the item list joined by '|'.
 * Deserialize applies each stored attribute that is present and reads the shared defaults last.
 * The serialization members are virtual so subclasses can override them, and Name is redeclared to
 * carry designer attributes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

using DRAVOVIK.Serializer;

using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Controls.Listen
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class DRAVOVIKComboBox : ComboBox, ISerializableCtrl
    {
        /// <summary>
        /// Stores the event manager assigned through EventManager; it is null until a caller sets
        /// it.
        /// </summary>
        private ISerializableEventManager eventmanager;
        #region Serialisierung

        /// <summary>
        /// Returns true without changing anything when Data is not a CtrlDeserializer. Otherwise
        /// the result is that of deserializeDefaultAttribute, which runs after all control-specific
        /// attributes, so their outcome does not affect the return value.
        /// </summary>
        public virtual bool Deserialize(Deserializer Data)
        {
            bool erfolg = true;
            CtrlDeserializer cData = Data as CtrlDeserializer;

            if (cData != null)
            {
                if (cData.existsAttribut("DropDownStyle"))
                    this.DropDownStyle = (ComboBoxStyle)((DRAVOVIKSerializableDeserializer)cData).getInt("DropDownStyle");

                if (cData.existsAttribut("DropDownWidth"))
                    this.DropDownWidth = ((DRAVOVIKSerializableDeserializer)cData).getInt("DropDownWidth");

                if (cData.existsAttribut("DroppedDown"))
                    this.DroppedDown = ((DRAVOVIKSerializableDeserializer)cData).getBool("DroppedDown");

                if (cData.existsAttribut("IntegralHeight"))
                    this.IntegralHeight = ((DRAVOVIKSerializableDeserializer)cData).getBool("IntegralHeight");

                if (cData.existsAttribut("ItemHeight"))
                    this.ItemHeight = ((DRAVOVIKSerializableDeserializer)cData).getInt("ItemHeight");

                if (cData.existsAttribut("Items"))
                {
                    // Items are split on '|', the separator Serialize uses, and appended after any
                    // items already in the list; for example "a|b" adds two entries, "a" and "b".
                    string[] items = ((DRAVOVIKSerializableDeserializer)cData).getString("Items").Split('|');

                    for (int i = 0; i < items.Length; i++)
                        this.Items.Add(items[i]);
                }

                if (cData.existsAttribut("MaxDropDownItems"))
                    this.MaxDropDownItems = ((DRAVOVIKSerializableDeserializer)cData).getInt("MaxDropDownItems");

                if (cData.existsAttribut("MaxLength"))
                    this.MaxLength = ((DRAVOVIKSerializableDeserializer)cData).getInt("MaxLength");

                // SelectedIndex must be set after Items: ComboBox throws
                // ArgumentOutOfRangeException for an index at or beyond the item count, so loading
                // it earlier would fail for any index above -1.
                if (cData.existsAttribut("SelectedIndex"))
                    this.SelectedIndex = ((DRAVOVIKSerializableDeserializer)cData).getInt("SelectedIndex");

                if (cData.existsAttribut("Sorted"))
                    this.Sorted = ((DRAVOVIKSerializableDeserializer)cData).getBool("Sorted");

                if (cData.existsAttribut("Text"))
                    this.Text = ((DRAVOVIKSerializableDeserializer)cData).getString("Text");

                erfolg = cData.deserializeDefaultAttribute();
            }
            return erfolg;
        }

        /// <summary>
        /// Returns false when Data is not a CtrlSerializer. Otherwise it returns the result of
        /// serializeDefaultAttribute, but the control-specific attributes below are written
        /// whatever that result is.
        /// </summary>
        public virtual bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            bool erfolg = false;
            CtrlSerializer cData = Data as CtrlSerializer;

            if (cData != null)
            {
                erfolg = cData.serializeDefaultAttribute();

                // The fresh combo box provides the default for each comparison, so only properties
                // changed from those defaults are stored.
                DRAVOVIKComboBox Vergleich = new DRAVOVIKComboBox();

                if (!this.DropDownStyle.Equals(Vergleich.DropDownStyle))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("DropDownStyle", (int)this.DropDownStyle);

                if (!this.DropDownWidth.Equals(Vergleich.DropDownWidth))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("DropDownWidth", this.DropDownWidth);

                if (!this.DroppedDown.Equals(Vergleich.DroppedDown))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("DroppedDown", this.DroppedDown);

                if (!this.IntegralHeight.Equals(Vergleich.IntegralHeight))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("IntegralHeight", this.IntegralHeight);

                if (!this.ItemHeight.Equals(Vergleich.ItemHeight))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("ItemHeight", this.ItemHeight);

                if (!this.Items.Equals(Vergleich.Items))
                {
                    string items = "";

                    // Appends every item's ToString with a '|' after it, then removes the last
                    // character: items "a" and "b" give "a|b|" and then "a|b". An empty list
                    // leaves an empty string, and no Items attribute is written.
                    foreach (object o in this.Items)
                    {
                        items += o.ToString();
                        items += "|";
                    }

                    if (items.Length > 0)
                    {
                        items = items.Remove(items.Length - 1, 1);
                        ((DRAVOVIKSerializableSerializer)cData).addAttribut("Items", items);
                    }
                }

                if (!this.MaxDropDownItems.Equals(Vergleich.MaxDropDownItems))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("MaxDropDownItems", this.MaxDropDownItems);

                if (!this.MaxLength.Equals(Vergleich.MaxLength))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("MaxLength", this.MaxLength);

                if (!this.SelectedIndex.Equals(Vergleich.SelectedIndex))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("SelectedIndex", this.SelectedIndex);

                if (!this.Sorted.Equals(Vergleich.Sorted))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("Sorted", this.Sorted);

                if (!this.Text.Equals(Vergleich.Text))
                    ((DRAVOVIKSerializableSerializer)cData).addAttribut("Text", this.Text);
            }
            return erfolg;
        }

        public virtual string ClassName
        {
            get
            {
                return "DRAVOVIKComboBox";
            }
        }

        public virtual ISerializableEventManager EventManager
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

        #endregion

        #region Verdeckte Properties
        /// <summary>
        /// Redeclares Control.Name with new so the property grid shows it under Behavior with a
        /// description; both accessors forward to base.Name.
        /// </summary>
        [DefaultValue(typeof(string))]
        [Browsable(true)]
        [Description("Name des Steuerelementes.")]
        [Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public new string Name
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
    }
}
