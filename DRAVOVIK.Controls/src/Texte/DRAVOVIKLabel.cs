/*
 * A WinForms label that saves the appearance settings it changed from the defaults to a control
 * serializer and reads them back, and offers its text as string data through IData. Serialize
 * compares each property with a newly built label and records only the ones that differ; Image is
 * recorded whenever one is set. Deserialize applies only the attributes it finds, so missing keys
 * leave the current values alone. Both methods first run the serializer's common-attribute step
 * and return its result. If the object passed in is not the control-level type, they do nothing
 * and return false.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.DataSerializer;

namespace DRAVOVIK.Controls.Texte
{
    [ToolboxBitmapAttribute(typeof(Label))]
    public class DRAVOVIKLabel
    : Label
    , ISerializableCtrl, IData
    {
        /// <summary>
        /// Backing field for EventManager; it is only read and written through that property.
        /// </summary>
        private DRAVOVIK.Serializer.ISerializableEventManager eventmanager;

        public virtual bool Deserialize(Deserializer Data)
        {
            bool b = false;
            // The `as` cast yields null for any other deserializer type; the whole block is then
            // skipped and the method returns false.
            CtrlDeserializer cd = (Data as CtrlDeserializer);
            if (cd != null)
            {
                // The method returns the result of the common-attribute step, but the label
                // attributes below are applied whatever that result is.
                b = cd.deserializeDefaultAttribute();
                // Each property is set only if its key is present. Serialize leaves out values
                // that equal the defaults, so on reading those properties keep their current
                // values, not the defaults.
                if (cd.existsAttribut("AutoSize"))
                    this.AutoSize = cd.getBool("AutoSize");
                if (cd.existsAttribut("BorderStyle"))
                    this.BorderStyle = cd.getBorderStyle("BorderStyle");
                if (cd.existsAttribut("FlatStyle"))
                    this.FlatStyle = cd.getFlatStyle("FlatStyle");
                // Serialize writes Image only when it is non-null, so a missing key leaves any
                // image already assigned in place.
                if (cd.existsAttribut("Image"))
                    this.Image = cd.getImage("Image");
                if (cd.existsAttribut("ImageAlign"))
                    this.ImageAlign = cd.getContentAlignment("ImageAlign");
                if (cd.existsAttribut("ImageIndex"))
                    this.ImageIndex = cd.getInt("ImageIndex");
                if (cd.existsAttribut("TextAlign"))
                    this.TextAlign = cd.getContentAlignment("TextAlign");
                if (cd.existsAttribut("UseMnemonic"))
                    this.UseMnemonic = cd.getBool("UseMnemonic");
            }            
            return b;
        }

        #region IData Members

        /// <summary>
        /// Only String is answered, with the label's text; any other type gives null. typ must not
        /// be null, because Equals is called on it.
        /// </summary>
        public object getData(Type typ)
        {
            if (typ.Equals(typeof(String)))
            {
                return this.Text;
            }
            return null;
        }

        #endregion

        public virtual bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            bool b = false;
            CtrlSerializer cs = (Data as CtrlSerializer);
            if (cs != null)
            {                
                // This new label holds the reference defaults. A property is written only if it
                // differs from this label; for example, a TextAlign still at its default is left
                // out.
                DRAVOVIKLabel def = new DRAVOVIKLabel();
                b = cs.serializeDefaultAttribute();
                if (!this.AutoSize.Equals(def.AutoSize))
                    cs.addAttribut("AutoSize", this.AutoSize);
                if (!this.BorderStyle.Equals(def.BorderStyle))
                    cs.addAttribut("BorderStyle", this.BorderStyle);
                if (!this.FlatStyle.Equals(def.FlatStyle))
                    cs.addAttribut("FlatStyle", this.FlatStyle);
                // Image is tested against null, not against def, so any assigned image is written.
                if (this.Image != null)
                    cs.addAttribut("Image", this.Image);
                if (!this.ImageAlign.Equals(def.ImageAlign))
                    cs.addAttribut("ImageAlign", this.ImageAlign);
                if (!this.ImageIndex.Equals(def.ImageIndex))
                    cs.addAttribut("ImageIndex", this.ImageIndex);
                if (!this.TextAlign.Equals(def.TextAlign))
                    cs.addAttribut("TextAlign", this.TextAlign);
                if (!this.UseMnemonic.Equals(def.UseMnemonic))
                    cs.addAttribut("UseMnemonic", this.UseMnemonic);
            }
            return b;
        }

        #region IData Members

        /// <summary>
        /// Data that is not a string, null included, is ignored. The method returns false in every
        /// case, even after it sets Text.
        /// </summary>
        public bool setData(object Data)
        {
            String s = Data as String;
            if (s != null)
            {
                this.Text = s;
            }
            return false;
        }

        #endregion

        /***********************/
        /* BEGIN - Properties */
        /*********************/
        // ISerializableComponent.Name = Control.Name
        [DefaultValue(typeof(String))]
        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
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
        public virtual string ClassName
        {
            get
            {
                // The fixed type name the serializer can use; it is virtual, so derived labels can
                // report their own.
                return "DRAVOVIKLabel";
            }
        }
        /*********************/
        /* E N D - Properties */
        /*********************/
        public virtual DRAVOVIK.Serializer.ISerializableEventManager EventManager
        {
            get
            {
                return this.eventmanager;
            }
            set
            {
                this.eventmanager = value;
            }
        }


        #region IData Members

        /// <summary>
        /// Each get returns a new one-element array. It lists String, the only type that getData
        /// and setData handle.
        /// </summary>
        public Type[] KnownDataTypes
        {
            get
            {
                Type[] tps =
                {
                    typeof(String)
                };
                return tps;
            }
        }

        #endregion
    }
}
