/*
 * Lets a WinForms checked list box save its display and behavior settings through the serializer
 * and restore them. Serialize compares each property with a freshly constructed instance and
 * writes only those that differ. Deserialize sets each property whose attribute is present and
 * leaves the rest untouched. In both directions the shared default attributes are handled first,
 * and the control-specific ones are processed only when that step succeeds. Enumerations travel as
 * integers and the tab offset list as one '~'-joined string.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;

using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Controls.Listen
{
    [ToolboxBitmap(typeof(CheckedListBox))]
    public class CheckedListBox : System.Windows.Forms.CheckedListBox, ISerializableCtrl
    {
        /// <summary>
        /// Holds whatever event manager a caller assigns through EventManager; nothing else in this
        /// class reads or sets it, so it stays null until assigned.
        /// </summary>
        private ISerializableEventManager eventmanager;
        #region ISerializeableComponent Members

        /// <summary>
        /// Data must be a CtrlDeserializer: for any other type the as-cast gives null and the next
        /// call throws a NullReferenceException. Returns false without touching any control
        /// property when the default attributes fail to load.
        /// </summary>
        public bool Deserialize(Deserializer Data)
        {
            CtrlDeserializer ctrldata = Data as CtrlDeserializer;
            bool deserialized = ctrldata.deserializeDefaultAttribute();

            // Each attribute below is applied only if present, so a property missing from the
            // stored data keeps the value it already has.
            if (deserialized)
            {
                // Enumerations such as BorderStyle and SelectionMode are stored as their integer
                // value and cast back here; the cast itself does not check that the number is a
                // defined member.
                if (ctrldata.existsAttribut("BorderStyle"))
                    this.BorderStyle = (BorderStyle)((DRAVOVIKSerializableDeserializer)ctrldata).getInt("BorderStyle");

                if(ctrldata.existsAttribut("CheckOnClick"))
                    this.CheckOnClick = ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("CheckOnClick");

                if(ctrldata.existsAttribut("ColumnWidth"))
                    this.ColumnWidth = ((DRAVOVIKSerializableDeserializer)ctrldata).getInt("ColumnWidth");

                if(ctrldata.existsAttribut("CustomTabOffsets"))
                {
                    // The offsets come as one '~'-separated string, the format Serialize writes.
                    // Example: "10~x~30" splits into three parts, "x" fails to parse and is
                    // dropped, leaving offsets 10 and 30.
                    String[] Werte = ((DRAVOVIKSerializableDeserializer)ctrldata).getString("CustomTabOffsets").Split('~');
                    // Cleared first so the loaded offsets replace the existing ones instead of
                    // being appended to them.
                    this.CustomTabOffsets.Clear();
                    foreach (string Wert in Werte)
                    {
                        try
                        {
                            // A part that int.Parse rejects throws, the catch swallows it and the
                            // loop moves on, so one bad entry does not discard the others; an
                            // empty stored string splits into a single empty part and leaves the
                            // list empty.
                            this.CustomTabOffsets.Add(int.Parse(Wert, Konstanten.NumberFormatInfo));
                        }
                        catch (Exception)
                        {
                            // Nix machen, eine Angabe ist ungültig
                        }
                    }
                }                

                if(ctrldata.existsAttribut("FormatString"))
                    this.FormatString = ((DRAVOVIKSerializableDeserializer)ctrldata).getString("FormatString");

                if(ctrldata.existsAttribut("FormattingEnabled"))
                    this.FormattingEnabled = ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("FormattingEnabled");

                if(ctrldata.existsAttribut("HorizontalExtent"))
                    this.HorizontalExtent= ((DRAVOVIKSerializableDeserializer)ctrldata).getInt("HorizontalExtent");

                if(ctrldata.existsAttribut("HorizontalScrollbar"))
                    this.HorizontalScrollbar = ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("HorizontalScrollbar");

                if(ctrldata.existsAttribut("IntegralHeight"))
                    this.IntegralHeight= ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("IntegralHeight");

                if(ctrldata.existsAttribut("MultiColumn"))
                    this.MultiColumn = ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("MultiColumn");

                // RightToLeft is read through the CtrlDeserializer's own getter rather than the
                // integer getter used for the other enumerations.
                if(ctrldata.existsAttribut("RightToLeft"))
                    this.RightToLeft = ctrldata.getRightToLeft("RightToLeft");

                if(ctrldata.existsAttribut("ScrollAlwaysVisible"))
                    this.ScrollAlwaysVisible = ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("ScrollAlwaysVisible");

                if(ctrldata.existsAttribut("SelectionMode"))
                    this.SelectionMode = (SelectionMode)((DRAVOVIKSerializableDeserializer)ctrldata).getInt("SelectionMode");

                if(ctrldata.existsAttribut("Sorted"))
                    this.Sorted = ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("Sorted");

                if(ctrldata.existsAttribut("ThreeDCheckBoxes"))
                    this.ThreeDCheckBoxes = ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("ThreeDCheckBoxes");

                if(ctrldata.existsAttribut("TopIndex"))
                    this.TopIndex = ((DRAVOVIKSerializableDeserializer)ctrldata).getInt("TopIndex");

                if(ctrldata.existsAttribut("UseCustomTabOffsets"))
                    this.UseCustomTabOffsets = ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("UseCustomTabOffsets");

                if(ctrldata.existsAttribut("UseTabStops"))
                    this.UseTabStops = ((DRAVOVIKSerializableDeserializer)ctrldata).getBool("UseTabStops");
            }
            return deserialized;
        }

        /// <summary>
        /// Data must be a CtrlSerializer, otherwise the as-cast yields null. Returns the outcome of
        /// the default-attribute step and writes the control-specific attributes only when that
        /// step succeeds.
        /// </summary>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            CtrlSerializer data = Data as CtrlSerializer;
            // The fresh instance supplies every property's default value; each comparison below
            // writes an attribute only where this control differs from it, which limits the stored
            // data to changed settings. The same instance is passed to serializeDefaultAttribute
            // for the shared attributes.
            CheckedListBox Vergleich = new CheckedListBox();
            bool serialized = data.serializeDefaultAttribute(Vergleich);

            if(serialized)
            {
                // BorderStyle and RightToLeft go through the CtrlSerializer's own addAttribut
                // overloads, while the other values go through the DRAVOVIKSerializableSerializer
                // cast.
                if (Vergleich.BorderStyle != this.BorderStyle)
                    data.addAttribut("BorderStyle", this.BorderStyle);

                if(Vergleich.CheckOnClick != this.CheckOnClick)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("CheckOnClick", this.CheckOnClick);

                if(Vergleich.ColumnWidth != this.ColumnWidth)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("ColumnWidth", this.ColumnWidth);

                if(Vergleich.CustomTabOffsets != this.CustomTabOffsets)
                {
                    // Joins the offsets with '~' and no trailing separator, so offsets 10 and 30
                    // become "10~30", which Deserialize splits back into the same two values; an
                    // empty list produces an empty string.
                    StringBuilder sb = new StringBuilder();

                    foreach (int Wert in this.CustomTabOffsets)
                    {
                        if (sb.Length > 0)
                            sb.Append('~');
                        sb.Append(Wert);
                    }
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("CustomTabOffsets", sb.ToString());
                }
                
                if(Vergleich.FormatString != this.FormatString)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("FormatString", this.FormatString);

                if(Vergleich.FormattingEnabled != this.FormattingEnabled)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("FormattingEnabled", this.FormattingEnabled);

                if(Vergleich.HorizontalExtent != this.HorizontalExtent)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("HorizontalExtent", this.HorizontalExtent);

                if(Vergleich.HorizontalScrollbar != this.HorizontalScrollbar)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("HorizontalScrollbar", this.HorizontalScrollbar);

                if(Vergleich.IntegralHeight != this.IntegralHeight)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("IntegralHeight", this.IntegralHeight);

                if(Vergleich.MultiColumn != this.MultiColumn)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("MultiColumn", this.MultiColumn);

                if(Vergleich.RightToLeft != this.RightToLeft)
                    data.addAttribut("RightToLeft", this.RightToLeft);

                if(Vergleich.ScrollAlwaysVisible != this.ScrollAlwaysVisible)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("ScrollAlwaysVisible", this.ScrollAlwaysVisible);

                // SelectionMode is written as an int, matching the getInt and cast in Deserialize.
                if(Vergleich.SelectionMode != this.SelectionMode)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("SelectionMode", (int)this.SelectionMode);

                if(Vergleich.Sorted != this.Sorted)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("Sorted", this.Sorted);

                if(Vergleich.ThreeDCheckBoxes != this.ThreeDCheckBoxes)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("ThreeDCheckBoxes", this.ThreeDCheckBoxes);

                if(Vergleich.TopIndex != this.TopIndex)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("TopIndex", this.TopIndex);

                if(Vergleich.UseCustomTabOffsets != this.UseCustomTabOffsets)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("UseCustomTabOffsets", this.UseCustomTabOffsets);

                if(Vergleich.UseTabStops != this.UseTabStops)
                    ((DRAVOVIKSerializableSerializer)data).addAttribut("UseTabStops", this.UseTabStops);
            }
            return serialized;
        }

        /// <summary>
        /// Constant identifier for this control type, returned the same whatever the runtime type
        /// of the instance.
        /// </summary>
        public string ClassName
        {
            get
            {
                return "CheckedListBox";
            }
        }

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
        #endregion

        #region ISerializableComponent Members

        /// <summary>
        /// Explicit interface implementation that forwards to Control.Name, so the serializer reads
        /// and sets the same name the designer shows.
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
