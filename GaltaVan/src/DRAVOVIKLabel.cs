/*
 * Extends the WinForms Label so it can be written to and restored from the DRAVOVIK serializer,
 * and so it can exchange its Text as data. Serialize compares each supported property with a
 * freshly built label and writes only the properties that differ. Deserialize first restores the
 * default attributes, then applies each property only when its attribute is present. Together they
 * round-trip a label, and any property that was not written stays at its default. getData and
 * setData pass the label's Text as a string.
 */
using System;
using System.Drawing;
using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.DataSerializer;
using System.ComponentModel;
using System.Windows.Forms;

namespace GaltaVan
{
    [ToolboxBitmap(typeof(Label))]
    public class DRAVOVIKLabel : Label, ISerializableCtrl
    {
        #region Serialisierung

        #region Deserialisieren
        /// <summary>
        /// Returns false when Data is not a CtrlDeserializer. Otherwise the result is that of
        /// deserializeDefaultAttribute alone, and the property reads below never change it. A
        /// missing attribute leaves the property at its current value.
        /// </summary>
        public virtual bool Deserialize(Deserializer Data)
        {
            bool ok = false;
            CtrlDeserializer deserializer = Data as CtrlDeserializer;
            if (deserializer != null)
            {
                ok = deserializer.deserializeDefaultAttribute();
                if (deserializer.existsAttribut("AutoSize"))
                {
                    this.AutoSize = deserializer.getBool("AutoSize");
                }
                if (deserializer.existsAttribut("BorderStyle"))
                {
                    this.BorderStyle = deserializer.getBorderStyle("BorderStyle");
                }
                if (deserializer.existsAttribut("FlatStyle"))
                {
                    this.FlatStyle = deserializer.getFlatStyle("FlatStyle");
                }
                if (deserializer.existsAttribut("Image"))
                {
                    this.Image = deserializer.getImage("Image");
                }
                if (deserializer.existsAttribut("ImageAlign"))
                {
                    this.ImageAlign = deserializer.getContentAlignment("ImageAlign");
                }
                if (deserializer.existsAttribut("ImageIndex"))
                {
                    this.ImageIndex = deserializer.getInt("ImageIndex");
                }
                if (deserializer.existsAttribut("TextAlign"))
                {
                    this.TextAlign = deserializer.getContentAlignment("TextAlign");
                }
                if (deserializer.existsAttribut("UseMnemonic"))
                {
                    this.UseMnemonic = deserializer.getBool("UseMnemonic");
                }
           }
            return ok;
        }
        #endregion Deserialisieren

        #region serialisieren
        /// <summary>
        /// Returns false and writes nothing when Data is not a CtrlSerializer. The result reflects
        /// only serializeDefaultAttribute, not the property writes below.
        /// </summary>
        public virtual bool Serialize(Serializer Data)
        {
            bool ok = false;
            CtrlSerializer seriaizer = Data as CtrlSerializer;
            if (seriaizer != null)
            {
                // A new label serves as the reference for default values, and a property is
                // written only when it differs on this instance. For example, AutoSize set to true
                // against the new label's false is written, while an untouched BorderStyle is not.
                DRAVOVIKLabel daf = new DRAVOVIKLabel();
                ok = seriaizer.serializeDefaultAttribute();
                bool wertb = this.AutoSize;
                if (!wertb.Equals(daf.AutoSize))
                {
                    seriaizer.addAttribut("AutoSize", this.AutoSize);
                }
                if (!BorderStyle.Equals(daf.BorderStyle))
                {
                    seriaizer.addAttribut("BorderStyle", this.BorderStyle);
                }
                if (!FlatStyle.Equals(daf.FlatStyle))
                {
                    seriaizer.addAttribut("FlatStyle", this.FlatStyle);
                }
                // Image has no default comparison, so any non-null image is written.
                if (Image != null)
                {
                    seriaizer.addAttribut("Image", this.Image);
                }
                if (!ImageAlign.Equals(daf.ImageAlign))
                {
                    seriaizer.addAttribut("ImageAlign", this.ImageAlign);
                }
                if (!ImageIndex.Equals(daf.ImageIndex))
                {
                    seriaizer.addAttribut("ImageIndex", this.ImageIndex);
                }
                if (!TextAlign.Equals(daf.TextAlign))
                {
                    seriaizer.addAttribut("TextAlign", this.TextAlign);
                }
                if (!UseMnemonic.Equals(daf.UseMnemonic))
                {
                    seriaizer.addAttribut("UseMnemonic", this.UseMnemonic);
                }
             }
            return ok;
        }
        #endregion serialisieren

        private ISerializableEventManager eventmanager;
        /// <summary>
        /// A fixed string rather than the runtime type, so a subclass that does not override this
        /// reports the same name.
        /// </summary>
        public virtual string ClassName
        {
            get
            {
                return "DRAVOVIKLabel";
            }
        }

        /// <summary>
        /// The manager is only stored and returned here; this class never calls it.
        /// </summary>
        public virtual ISerializableEventManager EventManager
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
        #endregion Serialisierung

        #region IData-Implementierung

        public Type[] KnownDataTypes
        {
            get
            {
                return new Type[] { typeof(String) };
            }
        }
        /// <summary>
        /// Only a request for string yields a value, the current Text; any other type gives null.
        /// </summary>
        public object getData(Type typ)
        {
            if (typ.Equals(typeof(string)))
            {
                return Text;
            } 
            return null;
        }

        /// <summary>
        /// Input that is not a string, including null, leaves Text unchanged.
        /// </summary>
        public bool setData(object Data)
        {
            string wert = Data as string;
            if (wert != null)
                Text = wert;
            return false;
        }
        /// <summary>
        /// Name is re-declared only to attach designer attributes, so it appears under Behavior in
        /// the property grid; get and set go straight to the base property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Name des Steuerelementes.")]
        [DefaultValue(typeof(string))]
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
        #endregion IData-Implementierung
    }
}
