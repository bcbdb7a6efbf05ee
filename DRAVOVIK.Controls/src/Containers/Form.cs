/*
 * Extends the Windows Forms form so it can write its settings to the DRAVOVIK serializer as named
 * attributes and read them back. Serialize first lets the serializer write the common control
 * attributes. It then compares each form property with a freshly created standard form and adds
 * only those that differ, plus the names of the accept, cancel and main-menu controls when they
 * are set. Deserialize reads the common attributes first and, only if that succeeded, sets each
 * property whose attribute is present, so missing ones keep the instance's current values. Button
 * and menu references travel as control names and are resolved through Controls, so those children
 * must already be added when Deserialize runs.
 */
using System;
using System.Windows.Forms;
using DRAVOVIK.Serializer;
using System.Drawing;
using System.ComponentModel;

namespace DRAVOVIK.Controls.Containers {
    [ToolboxBitmap(typeof(System.Windows.Forms.Form))]
    public class Form : System.Windows.Forms.Form, ISerializableCtrl {

        #region global

        /// <summary>
        /// Returns the result of deserializeDefaultAttribute; when it is false, none of the form
        /// properties below are touched. Data is expected to be a CtrlDeserializer.
        /// </summary>
        public bool Deserialize(DRAVOVIK.Serializer.Deserializer Data) {
            CtrlDeserializer csd = Data as CtrlDeserializer;
            bool ret = csd.deserializeDefaultAttribute();
            if (ret) {
                if (csd.existsAttribut("AcceptButton")) {
                    // The stored name is looked up with the ControlCollection string indexer,
                    // which searches only direct children. An unknown name, or a child that is not
                    // an IButtonControl, leaves AcceptButton null.
                    AcceptButton = Controls[csd.getString("AcceptButton")] as IButtonControl;
                }
                if (csd.existsAttribut("AllowTransparency")) {
                    AllowTransparency = csd.getBool("AllowTransparency");
                }
                if (csd.existsAttribut("AutoSizeMode")) {
                    // Enum values are stored as their integer and cast back here; the cast itself
                    // does not check that the number is a defined member of the enum.
                    AutoSizeMode = (AutoSizeMode)csd.getInt("AutoSizeMode");
                }
                if (csd.existsAttribut("CancelButton")) {
                    CancelButton = Controls[csd.getString("CancelButton")] as IButtonControl;
                }
                if (csd.existsAttribut("ContextMenuStrip")) {
                    // Resolved by name from Controls in the same way as the buttons; a lookup that
                    // finds nothing of this type assigns null.
                    ContextMenuStrip = Controls[csd.getString("ContextMenuStrip")] as ContextMenuStrip;
                }
                if (csd.existsAttribut("ControlBox")) {
                    ControlBox = csd.getBool("ControlBox");
                }
                if (csd.existsAttribut("DesktopBounds")) {
                    DesktopBounds = csd.getRectangle("DesktopBounds");
                }
                if (csd.existsAttribut("DesktopLocation")) {
                    // Applied after DesktopBounds, so when both are stored, the position from
                    // DesktopLocation wins while the size from DesktopBounds stays.
                    DesktopLocation = csd.getPoint("DesktopLocation");
                }
                if (csd.existsAttribut("DialogResult")) {
                    DialogResult = (DialogResult)csd.getInt("DialogResult");
                }
                if (csd.existsAttribut("FormBorderStyle")) {
                    FormBorderStyle = csd.getFormBorderStyle("FormBorderStyle");
                }
                if (csd.existsAttribut("HelpButton")) {
                    HelpButton = csd.getBool("HelpButton");
                }
                if (csd.existsAttribut("Icon")) {
                    Icon = csd.getIcon("Icon");
                }
                if (csd.existsAttribut("IsMdiContainer")) {
                    IsMdiContainer = csd.getBool("IsMdiContainer");
                }
                if (csd.existsAttribut("KeyPreview")) {
                    KeyPreview = csd.getBool("KeyPreview");
                }
                if (csd.existsAttribut("MainMenuStrip")) {
                    // As with the buttons, a missing child or one that is not a MenuStrip gives
                    // null.
                    MainMenuStrip = Controls[csd.getString("MainMenuStrip")] as MenuStrip;
                }
                if (csd.existsAttribut("MaximizeBox")) {
                    MaximizeBox = csd.getBool("MaximizeBox");
                }
                if (csd.existsAttribut("MinimizeBox")) {
                    MinimizeBox = csd.getBool("MinimizeBox");
                }
                if (csd.existsAttribut("Opacity")) {
                    Opacity = csd.getDouble("Opacity");
                }
                if (csd.existsAttribut("RightToLeftLayout")) {
                    RightToLeftLayout = csd.getBool("RightToLeftLayout");
                }
                if (csd.existsAttribut("ShowIcon")) {
                    ShowIcon = csd.getBool("ShowIcon");
                }
                if (csd.existsAttribut("ShowInTaskbar")) {
                    ShowInTaskbar = csd.getBool("ShowInTaskbar");
                }
                if (csd.existsAttribut("SizeGripStyle")) {
                    SizeGripStyle = (SizeGripStyle)csd.getInt("SizeGripStyle");
                }
                if (csd.existsAttribut("TopLevel")) {
                    TopLevel = csd.getBool("TopLevel");
                }
                if (csd.existsAttribut("TopMost")) {
                    TopMost = csd.getBool("TopMost");
                }
                if (csd.existsAttribut("TransparencyKey")) {
                    TransparencyKey = csd.getColor("TransparencyKey");
                }
                if (csd.existsAttribut("WindowState")) {
                    // Set after the bounds, border style and box flags above have been applied.
                    WindowState = (FormWindowState)csd.getInt("WindowState");
                }
            }
            return ret;
        }

        /// <summary>
        /// Std is a default-constructed form used only as the reference for default values. A
        /// property equal to Std's value is left out of the output, so Deserialize will not set it.
        /// Returns the result of serializeDefaultAttribute and writes nothing further when that is
        /// false.
        /// </summary>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data) {
            CtrlSerializer csd = Data as CtrlSerializer;
            System.Windows.Forms.Form Std = new System.Windows.Forms.Form();
            bool ret = csd.serializeDefaultAttribute();
            if (ret) {
                Control ctrl;
                // Written whenever it is set, not compared with Std. Only the control's Name is
                // stored; an IButtonControl that is not a Control is skipped because it has no
                // name to look up later.
                if (this.AcceptButton != null) {
                    ctrl = AcceptButton as Control;
                    if (ctrl != null) {
                        csd.addAttribut("AcceptButton", ctrl.Name);
                    }
                }
                if (!Std.AllowTransparency.Equals(this.AllowTransparency)) {
                    csd.addAttribut("AllowTransparency", this.AllowTransparency);
                }
                if (!Std.AutoSizeMode.Equals(this.AutoSizeMode)) {
                    csd.addAttribut("AutoSizeMode", (int)this.AutoSizeMode);
                }
                if (this.CancelButton != null) {
                    ctrl = CancelButton as Control;
                    if (ctrl != null) {
                        csd.addAttribut("CancelButton", ctrl.Name);
                    }
                }
                if (!Std.ControlBox.Equals(this.ControlBox)) {
                    csd.addAttribut("ControlBox", this.ControlBox);
                }
                if (!Std.DesktopBounds.Equals(this.DesktopBounds)) {
                    csd.addAttribut("DesktopBounds", this.DesktopBounds);
                }
                if (!Std.DesktopLocation.Equals(this.DesktopLocation)) {
                    csd.addAttribut("DesktopLocation", this.DesktopLocation);
                }
                if (!Std.DialogResult.Equals(this.DialogResult)) {
                    csd.addAttribut("DialogResult", (int)this.DialogResult);
                }
                if (!Std.FormBorderStyle.Equals(this.FormBorderStyle)) {
                    // Passed as the enum itself rather than an int, matching the dedicated
                    // getFormBorderStyle reader in Deserialize.
                    csd.addAttribut("FormBorderStyle", this.FormBorderStyle);
                }
                if (!Std.HelpButton.Equals(this.HelpButton)) {
                    csd.addAttribut("HelpButton", this.HelpButton);
                }
                // Icon is a reference type, so this compares Std's icon object with this form's
                // using Icon.Equals, and writes the icon whenever they are not equal.
                if (!Std.Icon.Equals(this.Icon)) {
                    csd.addAttribut("Icon", this.Icon);
                }
                if (!Std.IsMdiContainer.Equals(this.IsMdiContainer)) {
                    csd.addAttribut("IsMdiContainer", this.IsMdiContainer);
                }
                if (!Std.KeyPreview.Equals(this.KeyPreview)) {
                    csd.addAttribut("KeyPreview", this.KeyPreview);
                }
                // Written by name whenever set; on reading, it resolves only if a MenuStrip child
                // with that name exists in Controls.
                if (MainMenuStrip != null) {
                    csd.addAttribut("MainMenuStrip", MainMenuStrip.Name);
                }
                if (!Std.MaximizeBox.Equals(this.MaximizeBox)) {
                    csd.addAttribut("MaximizeBox", this.MaximizeBox);
                }
                if (!Std.MinimizeBox.Equals(this.MinimizeBox)) {
                    csd.addAttribut("MinimizeBox", this.MinimizeBox);
                }
                if (!Std.Opacity.Equals(this.Opacity)) {
                    csd.addAttribut("Opacity", this.Opacity);
                }
                if (!Std.RightToLeftLayout.Equals(this.RightToLeftLayout)) {
                    csd.addAttribut("RightToLeftLayout", this.RightToLeftLayout);
                }
                if (!Std.ShowIcon.Equals(this.ShowIcon)) {
                    csd.addAttribut("ShowIcon", this.ShowIcon);
                }
                if (!Std.ShowInTaskbar.Equals(this.ShowInTaskbar)) {
                    csd.addAttribut("ShowInTaskbar", this.ShowInTaskbar);
                }
                if (!Std.SizeGripStyle.Equals(this.SizeGripStyle)) {
                    csd.addAttribut("SizeGripStyle", (int)this.SizeGripStyle);
                }
                if (!Std.TopLevel.Equals(this.TopLevel)) {
                    csd.addAttribut("TopLevel", this.TopLevel);
                }
                if (!Std.TopMost.Equals(this.TopMost)) {
                    csd.addAttribut("TopMost", this.TopMost);
                }
                if (!Std.TransparencyKey.Equals(this.TransparencyKey)) {
                    csd.addAttribut("TransparencyKey", this.TransparencyKey);
                }
                if (!Std.WindowState.Equals(this.WindowState)) {
                    csd.addAttribut("WindowState", (int)this.WindowState);
                }
            }
            return ret;
        }

        /// <summary>
        /// Hides Control.Name only to expose it with designer attributes; get and set forward
        /// unchanged to base.Name.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(typeof(string))]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Name des Steuerelementes.")]
        public new string Name {
            get {
                return base.Name;
            }
            set {
                base.Name = value;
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
        /// A fixed type key that does not depend on the runtime type, so a subclass of this form
        /// also reports "Form".
        /// </summary>
        public string ClassName {
            get {
                return "Form";
            }
        }

        #endregion global
    }
}
