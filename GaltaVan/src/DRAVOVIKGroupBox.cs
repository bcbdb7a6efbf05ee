/*
 * Wraps the WinForms group box for the control serializer. Besides the shared default attributes,
 * it stores only FlatStyle, writing it only when it differs from a freshly built group box and
 * reading it back only when present. The constructor turns on AllowDrop for every instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using DRAVOVIK.Serializer;




namespace GaltaVan
{
	// ---------- DRAVOVIKGroupBox ----------

	/// <summary>
	/// Zusammenfassung für DRAVOVIKGroupBox.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.GroupBox))]
	public class DRAVOVIKGroupBox : GroupBox, ISerializableCtrl
	{
		private ISerializableEventManager eventmanager = null;
		public DRAVOVIKGroupBox()
		{
			this.AllowDrop=true;
		}

        /// <summary>
        /// Deserialisiert die Control
        /// </summary>
        /// <param name="Data">Der Deserialisierer, der für die Deserialisierung verwendet wird.</param>
        public virtual bool Deserialize(Deserializer Data)
        {
            // Starts true, so a Data that is not a CtrlDeserializer reports success, whereas
            // Serialize reports false in the same case.
            bool Result = true;
            CtrlDeserializer Deserial = Data as CtrlDeserializer;
            if (Deserial != null)
            {
                //Behavior
                Result = Deserial.deserializeDefaultAttribute();
                if (Deserial.existsAttribut("FlatStyle")) this.FlatStyle = Deserial.getFlatStyle("FlatStyle");
            }
            return Result;
        }

		/// <summary>
		/// Redeclares Name over the inherited property so it can carry the designer attributes. It
		/// hides Control.Name rather than overriding it, and forwards to it.
		/// </summary>
		[DefaultValue(typeof(string))]
		[Category("Behavior")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Name des Steuerelementes.")]
		[Browsable(true)]
		public string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }


    public virtual string ClassName
    {
            get { return "DRAVOVIKGroupBox"; }
        }


        public virtual bool Serialize(Serializer Data)
        {
            bool Result = false;
            CtrlSerializer Serial = Data as CtrlSerializer;
            if (Serial != null)
            {
                //Behavior
                Result = Serial.serializeDefaultAttribute();
                // The fresh instance supplies the default FlatStyle, so the attribute is left out
                // when unchanged and Deserialize then keeps the default.
                DRAVOVIKGroupBox standardBox = new DRAVOVIKGroupBox();
                if (!this.FlatStyle.Equals(standardBox.FlatStyle)) Serial.addAttribut("FlatStyle", this.FlatStyle);
            }
            return Result;
        }


        /// <summary>
        /// Hier wird das DRAVOVIKSerializable-Objekt für die Klasse übergeben. Über dieses Privilegierte Objekt
        /// können wichtige Event-Methoden der entsprechenden Klasse angestroßen werden.
        /// </summary>
        public virtual ISerializableEventManager EventManager
        {
            get { return eventmanager; }
            set { eventmanager = value; }
        }


    }
}
