/*
 * A WinForms TreeView that saves and restores its display settings through the DRAVOVIK serializer
 * and tints its background while it has focus. Serialize writes a fixed set of named attributes
 * through CtrlSerializer, and Deserialize reads the same names back in the same order from
 * CtrlDeserializer, so a name added to one must also be added to the other. The Enter and Leave
 * handlers, wired in InitializeComponent, share tmpBackColor: Enter swaps ActiveBackgroundColor in
 * and Leave puts the earlier colour back. The IData members expose the selected TreeNode as the
 * only exchangeable data type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DRAVOVIK.Serializer;
using System.ComponentModel.Design;
using System.ComponentModel;
using DRAVOVIK.Serializer.DataSerializer;

namespace DRAVOVIK.Controls.Listen
{
    /// <summary>
    /// Shows the standard TreeView toolbox icon; ISerializableCtrl covers the save and load path
    /// and IData covers exchanging the selected node.
    /// </summary>
    [ToolboxBitmap(typeof(TreeView))]
    public  class DRAVOVIKTreeView : TreeView, ISerializableCtrl, IData
    {
        #region  Code der zum Designer gerhört

        /// <summary>
        /// Holds designer-created components so Dispose can release them; it is created in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public DRAVOVIKTreeView()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Subscribes the focus handlers; without these subscriptions the active background colour
        /// is never applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Enter += new System.EventHandler(txtEnter);
            this.Leave += new System.EventHandler(txtLeave);            
        }
        #endregion

        #region "Custom Members"
        private ISerializableEventManager eventmanager;
        /// <summary>
        /// The BackColor in effect before the control got focus, restored on Leave.
        /// </summary>
        private Color tmpBackColor;
        #endregion

        # region "CustomProperties"
        /// <summary>
        /// Background shown while focused; it stays LightYellow unless the designer or Deserialize
        /// changes it.
        /// </summary>
        private System.Drawing.Color colorActiveBackgroundColor = System.Drawing.Color.LightYellow;

        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Color ActiveBackgroundColor
        {
            get { return colorActiveBackgroundColor; }
            set { colorActiveBackgroundColor = value; }
        }

        public virtual string ClassName
        {
            // Fixed class identifier required by ISerializableCtrl; it is virtual so a derived
            // control can return its own.
            get { return "DRAVOVIKTreeView"; }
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



        /// <summary>
        /// Redeclares Name only to attach designer attributes, so it appears under Behavior in the
        /// property grid; get and set pass straight through to Control.Name.
        /// </summary>
        [Category("Behavior"), EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(typeof(string))]
        [Description("Name des Steuerelementes.")]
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

        #region "CustomMethods"
        

        /// <summary>
        /// Applies the attributes that Serialize writes, under the same names. The default
        /// attributes come first through deserializeDefaultAttribute, and its result becomes the
        /// return value unless a later read throws.
        /// </summary>
        public virtual bool Deserialize(Deserializer Data)
        {
            
            //* alle wichtigen Eigenschaften des TreeView einladen 
            bool retVal = true;
            // Any exception ends the reads at that point and yields false, including the null
            // CtrlData produced when Data is not a CtrlDeserializer; properties already assigned
            // keep their new values.
            try
            {
                CtrlDeserializer CtrlData = (Data as CtrlDeserializer);
                retVal = CtrlData.deserializeDefaultAttribute();
                this.ActiveBackgroundColor = CtrlData.getColor("ActiveBackgroundColor");
                this.BorderStyle = CtrlData.getBorderStyle("BorderStyle");
                this.CheckBoxes = CtrlData.getBool("CheckBoxes");
                this.FullRowSelect = CtrlData.getBool("FullRowSelect");
                this.HideSelection = CtrlData.getBool("HideSelection");
                this.HotTracking = CtrlData.getBool("HotTracking");
                this.ImageIndex = CtrlData.getInt("ImageIndex");
                this.Indent = CtrlData.getInt("Indent");
                this.ItemHeight = CtrlData.getInt("ItemHeight");
                this.LabelEdit = CtrlData.getBool("LabelEdit");
                this.PathSeparator = CtrlData.getString("PathSeparator");
                this.Scrollable = CtrlData.getBool("Scrollable");
                this.SelectedImageIndex = CtrlData.getInt("SelectedImageIndex");
                this.ShowLines = CtrlData.getBool("ShowLines");
                this.ShowPlusMinus = CtrlData.getBool("ShowPlusMinus");
                this.ShowRootLines = CtrlData.getBool("ShowRootLines");
                this.Sorted = CtrlData.getBool("Sorted");

            }
            catch
            {
                retVal = false;
            }
            return retVal;
            
        }
        
        
        /// <summary>
        /// Methode, welche die wichtigen Eigentschaften der
        /// Liste abspeichert
        /// </summary>
        /// <param name="Data"></param>
        public virtual bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {

            // Direct cast, so a Data that is not a CtrlSerializer throws InvalidCastException out
            // of this method rather than returning false.
            DRAVOVIK.Serializer.CtrlSerializer CtrlData = (DRAVOVIK.Serializer.CtrlSerializer)Data;
            // ShowLines, ShowPlusMinus and ShowRootLines are written here and read back in
            // Deserialize.
            bool retVal = CtrlData.serializeDefaultAttribute();
            CtrlData.addAttribut("ActiveBackgroundColor", this.ActiveBackgroundColor);
            CtrlData.addAttribut("BorderStyle", this.BorderStyle);

            CtrlData.addAttribut("CheckBoxes", this.CheckBoxes);
            CtrlData.addAttribut("FullRowSelect", this.FullRowSelect);
            CtrlData.addAttribut("HideSelection", this.HideSelection);
            CtrlData.addAttribut("HotTracking", this.HotTracking);
            CtrlData.addAttribut("ImageIndex", this.ImageIndex);
            CtrlData.addAttribut("Indent", this.Indent);
            CtrlData.addAttribut("ItemHeight", this.ItemHeight);
            CtrlData.addAttribut("LabelEdit", this.LabelEdit);
            // Only the default attributes and PathSeparator feed the result; the return values of
            // the other addAttribut calls do not affect retVal.
            retVal = retVal && CtrlData.addAttribut("PathSeparator", this.PathSeparator);



            CtrlData.addAttribut("Scrollable", this.Scrollable);
            CtrlData.addAttribut("SelectedImageIndex", this.SelectedImageIndex);
            CtrlData.addAttribut("ShowLines", this.ShowLines);
            CtrlData.addAttribut("ShowPlusMinus", this.ShowPlusMinus);
            CtrlData.addAttribut("ShowRootLines", this.ShowRootLines);
            CtrlData.addAttribut("Sorted", this.Sorted);
            return retVal;
        }
        #endregion

        /// <summary>
        /// Remembers the current BackColor before painting the active colour, so Leave restores
        /// whatever colour was set before focus, not a fixed default.
        /// </summary>
        private void txtEnter(object sender, EventArgs e)
        {

            tmpBackColor = this.BackColor;
            this.BackColor = colorActiveBackgroundColor;
        }


        /// <summary>
        /// Restores the colour saved on Enter; this relies on Enter having run first in the same
        /// focus cycle.
        /// </summary>
        private void txtLeave(object sender, EventArgs e)
        {

            this.BackColor = tmpBackColor;
        }

        #region IData Members

        /// <summary>
        /// Answers only for typeof(TreeNode) and returns the selected node, which is null when
        /// nothing is selected; any other type yields null.
        /// </summary>
        public object getData(Type typ)
        {
            if (typ.Equals(typeof(TreeNode)))
                return this.SelectedNode;
            return null;
        }

        /// <summary>
        /// Returns false for null or non-TreeNode input without touching the selection; otherwise
        /// it selects the node and reports false only if the assignment throws.
        /// </summary>
        public bool setData(object Data)
        {
            bool retVal = false;
            TreeNode nd = Data as TreeNode;
            if (nd == null)
                return retVal;
            try
            {
                this.SelectedNode = nd;
                return true;
            }
            catch
            {
                return false;
            }
        }


        #endregion

        #region IData Members

        /// <summary>
        /// Lists TreeNode as the single type that getData and setData handle; a new array is built
        /// on each read, so changing the returned array does not affect later reads.
        /// </summary>
        public Type[] KnownDataTypes
        {
            get
            {
                return new Type[] { typeof(TreeNode) };
            }
        }

        #endregion
    }
}
