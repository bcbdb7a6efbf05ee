/*
 * Makes a WinForms check box storable through the DRAVOVIK serializer and readable as a plain data
 * value. Serialize compares each property with a freshly built instance and writes only those that
 * differ. Checked and CheckState are the exceptions and are always written, and Image is written
 * whenever one is set. Deserialize reads back each attribute that is present and leaves the rest
 * at their current values. getData, setData and KnownDataTypes expose the same check state either
 * as a CheckState or as a bool.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using System.Drawing;
using DRAVOVIK.Serializer;


using DRAVOVIK.Serializer.DataSerializer;

namespace DRAVOVIK.Controls.Buttons
{
    /// <summary>
    /// Serializerfähige Version der CheckBox.
    /// </summary>
    [ToolboxBitmap(typeof(CheckBox)), DefaultEvent("Click")]
    public class DRAVOVIKCheckBox : CheckBox, ISerializableCtrl, ISerializableComponent, ITSTESerializable, IData
    {
        /// <summary>
        /// Only stored and handed out through EventManager; nothing else in this class reads it.
        /// </summary>
        private ISerializableEventManager eventmanager;

        #region ISerializableCtrl Member

        /// <summary>
        /// Dieser Eigenschaft liefert den Typ des Steuerelementes.
        /// </summary>
        public virtual string ClassName
        {
            get
            {
                // Fixed type name; because the property is virtual, a subclass can report its own
                // name instead.
                return "DRAVOVIKCheckBox";
            }
        }

        /// <summary>
        /// Dieser Eigenschaft liefert und setzt den EventManager, der für das serialisieren zuständig ist.
        /// </summary>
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
        /// Name des Steuerelementes.
        /// </summary>
        [DefaultValue(typeof(string)), Browsable(true), EditorBrowsable(EditorBrowsableState.Always), Category("Behavior"), Description("Name des Steuerelementes.")]
        new public string Name
        {
            // Hides Control.Name only to attach the designer attributes above; reads and writes go
            // straight to the base property.
            get { return base.Name; }
            set { base.Name = value; }
        }

        /// <summary>
        /// Deserialisiert das Object.
        /// </summary>
        /// <param name="Data">Deserialisierungsdaten</param>
        /// <returns>Ergebnis der Deserialisierung mit </returns>
        public virtual bool Deserialize(Deserializer Data)
        {
            bool result = false;
            // Any other deserializer type makes this cast null, so nothing is applied and false is
            // returned.
            CtrlDeserializer deserialize = Data as CtrlDeserializer;
            if (deserialize != null)
            {
                // The returned result comes from this call alone; the attributes below are applied
                // whether it succeeded or not.
                result = deserialize.deserializeDefaultAttribute();
                #region <DRAVOVIKCheckBox>
                if (deserialize.existsAttribut("Appearance"))
                {
                    Appearance = deserialize.getAppearance("Appearance");
                }
                if (deserialize.existsAttribut("AutoCheck"))
                {
                    AutoCheck = deserialize.getBool("AutoCheck");
                }
                if (deserialize.existsAttribut("CheckAlign"))
                {
                    CheckAlign = deserialize.getContentAlignment("CheckAlign");
                }
                // Checked is applied before CheckState, so when both attributes are present the
                // CheckState value decides the final state, including Indeterminate.
                if (deserialize.existsAttribut("Checked"))
                {
                    Checked = deserialize.getBool("Checked");
                }
                if (deserialize.existsAttribut("CheckState"))
                {
                    // Stored as the enum's integer value, for example 2 for Indeterminate, and
                    // cast back here.
                    CheckState = (System.Windows.Forms.CheckState)deserialize.getInt("CheckState");
                }
                if (deserialize.existsAttribut("FlatStyle"))
                {
                    FlatStyle = deserialize.getFlatStyle("FlatStyle");
                }
                if (deserialize.existsAttribut("Image"))
                {
                    Image = deserialize.getImage("Image");
                }
                if (deserialize.existsAttribut("ImageAlign"))
                {
                    ImageAlign = deserialize.getContentAlignment("ImageAlign");
                }
                if (deserialize.existsAttribut("ImageIndex"))
                {
                    ImageIndex = deserialize.getInt("ImageIndex");
                }
                if (deserialize.existsAttribut("TextAlign"))
                {
                    TextAlign = deserialize.getContentAlignment("TextAlign");
                }
                if (deserialize.existsAttribut("ThreeState"))
                {
                    ThreeState = deserialize.getBool("ThreeState");
                }
                #endregion
            }
            // false only when the deserializer had the wrong type or the default attributes
            // reported failure.
            return result;
        }

        /// <summary>
        /// Serialisiert das Object.
        /// </summary>
        /// <param name="Data">Serialisierungsdaten</param>
        /// <returns>Ergebnis der Serialisierung</returns>
        public virtual bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            bool result = false;
            CtrlSerializer serialize = Data as CtrlSerializer;
            // Any other serializer type leaves nothing written and returns false.
            if (serialize != null)
            {
                // A new check box carries the default values, so each comparison below writes a
                // property only when this instance differs from that default.
                DRAVOVIKCheckBox refObj = new DRAVOVIKCheckBox();
                // This call alone supplies the returned result; the check-box attributes are added
                // regardless of it.
                result = serialize.serializeDefaultAttribute();
                #region <DRAVOVIKCheckBox>
                if (!Appearance.Equals(refObj.Appearance))
                {
                    serialize.addAttribut("Appearance", Appearance);
                }
                if (!AutoCheck.Equals(refObj.AutoCheck))
                {
                    serialize.addAttribut("AutoCheck", AutoCheck);
                }
                if (!CheckAlign.Equals(refObj.CheckAlign))
                {
                    serialize.addAttribut("CheckAlign", CheckAlign);
                }
                // Written unconditionally so a round trip always restores the check state; a
                // checked box, for example, yields Checked=true and CheckState=1.
                serialize.addAttribut("Checked", this.Checked);
                serialize.addAttribut("CheckState", (int)this.CheckState);
                if (!FlatStyle.Equals(refObj.FlatStyle))
                {
                    serialize.addAttribut("FlatStyle", this.FlatStyle);
                }
                // Checked against null rather than against the reference instance, so any set
                // image is written.
                if (this.Image != null)
                {
                    serialize.addAttribut("Image", this.Image);
                }
                if (!ImageAlign.Equals(refObj.ImageAlign))
                {
                    serialize.addAttribut("ImageAlign", this.ImageAlign);
                }
                if (!ImageIndex.Equals(refObj.ImageIndex))
                {
                    serialize.addAttribut("ImageIndex", this.ImageIndex);
                }
                if (!TextAlign.Equals(refObj.TextAlign))
                {
                    serialize.addAttribut("TextAlign", this.TextAlign);
                }
                if (!ThreeState.Equals(refObj.ThreeState))
                {
                    serialize.addAttribut("ThreeState", ThreeState);
                }
                #endregion
            }
            return result;
        }


        #endregion


        #region IData Member

        /// <summary>
        /// Returns the stored Data.
        /// </summary>
        /// <param name="typ">The type of te data.</param>
        /// <returns>A Data-object containing the stored data.</returns>
        public object getData(Type typ)
        {
            // typ must not be null, since Equals is called on it; any type other than the two
            // listed returns null.
            if (typ.Equals(typeof(System.Windows.Forms.CheckState)))
            {
                return this.CheckState;
            }
            else if (typ.Equals(typeof(bool)))
            {
                return this.Checked;
            }
            return null;
        }

        /// <summary>
        /// Sets the new Data.
        /// </summary>
        /// <param name="Data">A Data-object containing the new data for this widget.</param>
        /// <returns>Sets the new data. Returns True on success and false otherwise.</returns>
        public bool setData(object Data)
        {
            // Stays true unless both conversions below fail.
            bool result = true;
            try
            {
                // Unboxing succeeds for a boxed CheckState, and also for a boxed int because the
                // runtime allows unboxing an int to an enum; a boxed bool throws here and falls
                // through to the Checked branch.
                this.CheckState = (System.Windows.Forms.CheckState)Data;
            }
            catch
            {
                try
                {
                    // For example, setData(true) fails the first cast, sets Checked to true and
                    // returns true, while null or a string fails both casts and returns false.
                    this.Checked = (bool)Data;
                }
                catch
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a list of all known Datatypes.
        /// </summary>
        public Type[] KnownDataTypes
        {
            get
            {
                // The same two types, in the same order, that getData and setData accept; a new
                // array is built on each call.
                return new Type[] { typeof(System.Windows.Forms.CheckState), typeof(bool) };
            }
        }

        #endregion
    }
}
