/*
 * Wraps the WinForms check box so a form layout can be stored and restored through the control
 * serializer, and lets other code read or write its check state as a typed value. Serialize first
 * writes the shared default attributes. It then writes only the properties that differ from a
 * freshly built box, except Checked and CheckState, which it always writes. Deserialize reads back
 * whichever attributes are present. getData, setData and KnownDataTypes together offer CheckState
 * and Boolean as the two value types.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using DRAVOVIK.Serializer;


using DRAVOVIK.Serializer.DataSerializer;



namespace GaltaVan
{
	// ---------- DRAVOVIKCheckbox ----------

	/// <summary>
	/// Zusammenfassung für DRAVOVIKCheckBox.
	/// </summary>
	[DefaultEvent("Click")]
	[ToolboxBitmap(typeof(System.Windows.Forms.CheckBox))]
	public class DRAVOVIKCheckBox : CheckBox, ISerializableCtrl, IData
	{
		private ISerializableEventManager eventmanager = null;
        public virtual bool Deserialize(Deserializer Data)
        {
            // Stays false when Data is not a CtrlDeserializer. Otherwise the result from the
            // shared default attributes decides it, and the per-property reads below do not change
            // it.
            bool Result = false;
            CtrlDeserializer dat = Data as CtrlDeserializer;
            if (dat != null)
            {
                //Behavior
                Result = dat.deserializeDefaultAttribute();
                if (dat.existsAttribut("Appearance")) this.Appearance = dat.getAppearance("Appearance");
                if (dat.existsAttribut("AutoCheck")) this.AutoCheck = dat.getBool("AutoCheck");
                if (dat.existsAttribut("CheckAlign")) this.CheckAlign = dat.getContentAlignment("CheckAlign");
                // Checked is applied before CheckState, so when both are present the stored
                // CheckState is what remains. For example, Checked=true followed by CheckState 2
                // (Indeterminate) leaves the box indeterminate.
                if (dat.existsAttribut("Checked")) this.Checked = dat.getBool("Checked");
                if (dat.existsAttribut("CheckState")) this.CheckState = (CheckState) dat.getInt("CheckState");
                if (dat.existsAttribut("FlatStyle")) this.FlatStyle = dat.getFlatStyle("FlatStyle");
                if (dat.existsAttribut("Image")) this.Image = dat.getImage("Image");
                if (dat.existsAttribut("ImageAlign")) this.ImageAlign = dat.getContentAlignment("ImageAlign");
                if (dat.existsAttribut("ImageIndex")) this.ImageIndex = dat.getInt("ImageIndex");
                if (dat.existsAttribut("TextAlign")) this.TextAlign = dat.getContentAlignment("TextAlign");
                if (dat.existsAttribut("ThreeState")) this.ThreeState = dat.getBool("ThreeState");
                
            }
            return Result;
        }

		/// <summary>
		/// Redeclares Name over the inherited property so it can carry the designer attributes. It
		/// hides Control.Name rather than overriding it, and forwards to it.
		/// </summary>
		[Category("Behavior")]
		[Description("Name des Steuerelementes.")]
		[DefaultValue(typeof(string))]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }


        /// <summary>
        /// Returns CheckState for typeof(CheckState), the Checked flag for typeof(bool), and null
        /// for any other type.
        /// </summary>
        public object getData(Type typ)
        {
            if (typ.Equals(typeof(CheckState)))
            {
                return this.CheckState;
            }
            else if (typ.Equals(typeof(Boolean)))
            {
                return this.Checked;
            }
            else return null;
        }


    public virtual string ClassName
    {
            get { return "DRAVOVIKCheckBox"; }
        }


        public virtual bool Serialize(Serializer Data)
        {
            bool Result = false;
            CtrlSerializer Serial = Data as CtrlSerializer;
            if (Serial != null)
            {
                // The fresh instance supplies the default values. A property is written only when
                // it differs, so Deserialize leaves absent ones at their defaults.
                DRAVOVIKCheckBox standardBox = new DRAVOVIKCheckBox();
                //Behavior
                Result = Serial.serializeDefaultAttribute();
                if (!this.Appearance.Equals(standardBox.Appearance)) Serial.addAttribut("Appearance", this.Appearance);
                if (!this.AutoCheck.Equals(standardBox.AutoCheck)) Serial.addAttribut("AutoCheck", this.AutoCheck);
                if (!this.CheckAlign.Equals(standardBox.CheckAlign)) Serial.addAttribut("CheckAlign", this.CheckAlign);
                // Checked and CheckState are written unconditionally. CheckState is written as its
                // int value to match the getInt read and cast in Deserialize.
                Serial.addAttribut("Checked", this.Checked);
                Serial.addAttribut("CheckState", (int)this.CheckState);
                if (!this.FlatStyle.Equals(standardBox.FlatStyle)) Serial.addAttribut("FlatStyle", this.FlatStyle);
                // Image has no default to compare against, so it is written only when one is set.
                if (this.Image != null) Serial.addAttribut("Image", this.Image);
                if (!this.ImageAlign.Equals(standardBox.ImageAlign)) Serial.addAttribut("ImageAlign", this.ImageAlign);
                if (!this.ImageIndex.Equals(standardBox.ImageIndex)) Serial.addAttribut("ImageIndex", this.ImageIndex);
                if (!this.TextAlign.Equals(standardBox.TextAlign)) Serial.addAttribut("TextAlign", this.TextAlign);
                if (!this.ThreeState.Equals(standardBox.ThreeState)) Serial.addAttribut("ThreeState", this.ThreeState);
               
             }
            return Result;
        }

        public bool setData(object Data)
        {
            bool Erg = true;
            try
            {
                // A boxed CheckState succeeds here. Any other value, including a boxed bool or
                // null, throws and falls through to the Boolean attempt.
                this.CheckState = (CheckState)Data;
            }
            catch
            {
                try
                {
                    this.Checked = (Boolean)Data;
                }
                catch
                {
                    // Neither cast fit (for example null or a string), so the state stays
                    // unchanged and false is returned.
                    Erg = false;
                }

            }
            return Erg;

        }


    public virtual ISerializableEventManager EventManager
    {
            get { return eventmanager; }
            set { eventmanager = value; }
        }



        public Type[] KnownDataTypes
        {
            get 
            {
                // Builds a new array on each call, listing the same two types in the order getData
                // tests them.
                Type[] Erg = new Type[2];
                Erg[0]=typeof(CheckState);
                Erg[1]=typeof(Boolean);
                return Erg ;
            }
        }



    }
}
