/*
 * Extends the Windows Forms list box with writing and reading of its layout and behaviour settings
 * through the DRAVOVIK serializer. Serialize hands a fresh default ListBox to the serializer for
 * the common attributes, then writes each list-box property that differs from that default.
 * Deserialize restores the common attributes and, when that succeeds, applies each stored
 * attribute, leaving absent ones at their current values. The tab-offset list is the one
 * multi-value property: it is flattened into a '~'-separated string, then split and parsed back,
 * with unreadable entries dropped.
 */
using System;
using System.Text;
using System.Drawing;
using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Controls.Listen {
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.ListBox))]
    public class ListBox : System.Windows.Forms.ListBox, ISerializableCtrl {
        
        #region global

        /// <summary>
        /// Returns deserializeDefaultAttribute's result; when it is false, no list-box property
        /// below is changed.
        /// </summary>
        public bool Deserialize(DRAVOVIK.Serializer.Deserializer Data) {
            CtrlDeserializer csd = Data as CtrlDeserializer;
            bool ret = csd.deserializeDefaultAttribute();
            if (ret) {
                if (csd.existsAttribut("BorderStyle")) {
                    BorderStyle = (System.Windows.Forms.BorderStyle)csd.getInt("BorderStyle");
                }
                if (csd.existsAttribut("ColumnWidth")) {
                    ColumnWidth = csd.getInt("ColumnWidth");
                }
                if (csd.existsAttribut("CustomTabOffsets")) {
                    String[] lngArray = csd.getString("CustomTabOffsets").Split(new Char[] { '~' });
                    // Cleared first, so the stored offsets replace the current list rather than
                    // extend it.
                    CustomTabOffsets.Clear();
                    foreach (String str in lngArray) {
                        // Each piece is parsed with Konstanten.NumberFormatInfo, and any exception
                        // is swallowed. So "10~x~40" yields 10 and 40, and an empty stored string
                        // yields one empty piece that fails and leaves the list empty.
                        try {
                            CustomTabOffsets.Add(Int32.Parse(str, Konstanten.NumberFormatInfo));
                        } catch (Exception) { }
                    }
                }
                if (csd.existsAttribut("FormatString")) {
                    FormatString = csd.getString("FormatString");
                }
                if (csd.existsAttribut("FormattingEnabled")) {
                    FormattingEnabled = csd.getBool("FormattingEnabled");
                }
                if (csd.existsAttribut("HorizontalExtent")) {
                    HorizontalExtent = csd.getInt("HorizontalExtent");
                }
                if (csd.existsAttribut("HorizontalScrollbar")) {
                    HorizontalScrollbar = csd.getBool("HorizontalScrollbar");
                }
                if (csd.existsAttribut("IntegralHeight")) {
                    IntegralHeight = csd.getBool("IntegralHeight");
                }
                if (csd.existsAttribut("MultiColumn")) {
                    MultiColumn = csd.getBool("MultiColumn");
                }
                if (csd.existsAttribut("RightToLeft")) {
                    RightToLeft = csd.getRightToLeft("RightToLeft");
                }
                if(csd.existsAttribut("ScrollAlwaysVisible")) {
                    ScrollAlwaysVisible = csd.getBool("ScrollAlwaysVisible");
                }
                if (csd.existsAttribut("SelectionMode")) {
                    SelectionMode = (System.Windows.Forms.SelectionMode)csd.getInt("SelectionMode");
                }
                if (csd.existsAttribut("Sorted")) {
                    // Setting Sorted reorders any items already in the list; TopIndex is applied
                    // afterwards, against that order.
                    Sorted = csd.getBool("Sorted");
                }
                if (csd.existsAttribut("TopIndex")) {
                    // TopIndex is an item index and is set after the layout flags above that
                    // affect scrolling.
                    TopIndex = csd.getInt("TopIndex");
                }
                if (csd.existsAttribut("UseCustomTabOffsets")) {
                    UseCustomTabOffsets = csd.getBool("UseCustomTabOffsets");
                }
                if (csd.existsAttribut("UseTabStops")) {
                    UseTabStops = csd.getBool("UseTabStops");
                }
            }
            return ret;
        }

        /// <summary>
        /// Std is a default ListBox that serves both as the reference for default values and as the
        /// argument passed to serializeDefaultAttribute; properties equal to Std's are not written.
        /// Returns serializeDefaultAttribute's result and adds nothing when it is false.
        /// </summary>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data) {
            CtrlSerializer csd = Data as CtrlSerializer;
            ListBox Std = new ListBox();
            bool ret = csd.serializeDefaultAttribute(Std);
            if (ret) {
                if (!Std.BorderStyle.Equals(BorderStyle)) {
                    csd.addAttribut("BorderStyle", this.BorderStyle);
                }
                if (!Std.ColumnWidth.Equals(this.ColumnWidth)) {
                    csd.addAttribut("ColumnWidth", this.ColumnWidth);
                }
                // The offsets are joined with '~' in list order, so 10, 25 and 40 become
                // "10~25~40", and an empty list is written as an empty string; Deserialize splits
                // on the same character.
                if (!Std.CustomTabOffsets.Equals(this.CustomTabOffsets)) {
                    StringBuilder strZeilenbreiten = new StringBuilder();
                    foreach (int zeilenbreite in this.CustomTabOffsets) {
                        if (strZeilenbreiten.Length > 0) {
                            strZeilenbreiten.Append('~');
                        }
                        strZeilenbreiten.Append(zeilenbreite);
                    }
                    csd.addAttribut("CustomTabOffsets", strZeilenbreiten.ToString());
                }
                if (!Std.FormatString.Equals(this.FormatString)) {
                    csd.addAttribut("FormatString", this.FormatString);
                }
                if (!Std.FormattingEnabled.Equals(this.FormattingEnabled)) {
                    csd.addAttribut("FormattingEnabled", this.FormattingEnabled);
                }
                if (!Std.HorizontalExtent.Equals(this.HorizontalExtent)) {
                    csd.addAttribut("HorizontalExtent", this.HorizontalExtent);
                }
                if (!Std.HorizontalScrollbar.Equals(this.HorizontalScrollbar)) {
                    csd.addAttribut("HorizontalScrollbar", this.HorizontalScrollbar);
                }
                if (!Std.IntegralHeight.Equals(this.IntegralHeight)) {
                    csd.addAttribut("IntegralHeight", this.IntegralHeight);
                }
                if (!Std.MultiColumn.Equals(this.MultiColumn)) {
                    csd.addAttribut("MultiColumn", this.MultiColumn);
                }
                if (!Std.RightToLeft.Equals(this.RightToLeft)) {
                    csd.addAttribut("RightToLeft", this.RightToLeft);
                }
                if (!Std.ScrollAlwaysVisible.Equals(this.ScrollAlwaysVisible)) {
                    csd.addAttribut("ScrollAlwaysVisible", this.ScrollAlwaysVisible);
                }
                if (!Std.SelectionMode.Equals(this.SelectionMode)) {
                    // Stored as its integer, matching the getInt and cast in Deserialize.
                    csd.addAttribut("SelectionMode", (int)this.SelectionMode);
                }
                if (!Std.Sorted.Equals(this.Sorted)) {
                    csd.addAttribut("Sorted", this.Sorted);
                }
                if (!Std.TopIndex.Equals(this.TopIndex)) {
                    csd.addAttribut("TopIndex", this.TopIndex);
                }
                if (!Std.UseCustomTabOffsets.Equals(this.UseCustomTabOffsets)) {
                    csd.addAttribut("UseCustomTabOffsets", this.UseCustomTabOffsets);
                }
                if (!Std.UseTabStops.Equals(this.UseTabStops)) {
                    csd.addAttribut("UseTabStops", this.UseTabStops);
                }
            }
            return ret;
        }

        /// <summary>
        /// Explicit implementation of the interface's Name; it forwards to Control.Name, so the
        /// serializer and the control share one name.
        /// </summary>
        string ISerializableComponent.Name {
            get {
                return this.Name;
            }
            set {
                this.Name = value;
            }
        }

        /// <summary>
        /// Holds whatever event manager is assigned from outside; this class only stores it and
        /// returns it.
        /// </summary>
        private DRAVOVIK.Serializer.ISerializableEventManager eventmanager;
        public DRAVOVIK.Serializer.ISerializableEventManager EventManager {
            get {
                return eventmanager;
            }
            set {
                eventmanager = value;
            }
        }

        /// <summary>
        /// A fixed type key; a subclass still reports "ListBox".
        /// </summary>
        public string ClassName {
            get {
                return "ListBox";
            }
        }
        #endregion global
        }
}
