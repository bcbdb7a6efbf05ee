using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVOVIK.Serializer;


namespace DRAVOVIK.Controls.Containers
{
    /// <summary>
    /// Eine abgeänderte GroupBox die eine GroupBox mit Serialter fähigkeiten darstellt.
    /// </summary>
    [ToolboxBitmap(typeof(GroupBox))]
    public class DRAVOVIKGroupBox : System.Windows.Forms.GroupBox, ISerializableCtrl
    {

        /// <summary>
        /// Konstruktor der DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox-Klasse.
        /// </summary>
        public DRAVOVIKGroupBox()
            : base()
        {
            // Set in the constructor, so every instance accepts drag-and-drop unless this is
            // changed afterwards.
            AllowDrop = true;
        }





        /// <summary>
        /// Serialter Schnittstelle zur Instierung eines DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox-Objektes.
        /// </summary>
        /// <param name="Data">
        /// Deserilat zur Periode.
        /// </param>
        /// <returns>
        /// Ein Deserilat.
        /// </returns>
        public virtual bool Deserialize(Deserializer Data)
        {
            // Stays true when Data is not a CtrlDeserializer, so nothing is applied and the call
            // still reports success.
            bool Return = true;

            CtrlDeserializer Deserialized = Data as CtrlDeserializer;
            if (Deserialized != null)
            {
                Return = Deserialized.deserializeDefaultAttribute();

                // Only a stored FlatStyle is applied. Without one, the current value is kept,
                // which matches Serialize writing FlatStyle only when it differs from the default.
                if (Deserialized.existsAttribut("FlatStyle"))
                    FlatStyle = Deserialized.getFlatStyle("FlatStyle");
            }

            return Return;
        }




        /// <summary>
        /// Serialter Schnittstelle zur Serilation eines DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox-Objektes.
        /// </summary>
        /// <param name="Data">
        /// Serilat zur Periode.
        /// </param>
        /// <returns>
        /// Ein Serilat.
        /// </returns>
        public virtual bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            // Stays false when Data is not a CtrlSerializer.
            bool Return = false;

            CtrlSerializer Serialized = Data as CtrlSerializer;
            if (Serialized != null)
            {
                Return = Serialized.serializeDefaultAttribute();

                // A new instance supplies the default FlatStyle, so only a changed value is
                // written.
                DRAVOVIKGroupBox compare = new DRAVOVIKGroupBox();

                if (!FlatStyle.Equals(compare.FlatStyle))
                    Serialized.addAttribut("FlatStyle", FlatStyle);
            }
            return Return;
        }




        /// <summary>
        /// Der Klassenname von DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox als Zeichenfolge.
        /// </summary>
        public virtual string ClassName
        {
            get { return "DRAVOVIKGroupBox"; }
        }




        private ISerializableEventManager eventmanager;

        /// <summary>
        /// Ein Verzeichnis über DRAVOVIK.Serializer.ISerializableComponent-Steuerelemente die auf Ereignisse überwacht werden können.
        /// </summary>
        public virtual ISerializableEventManager EventManager
        {
            get { return eventmanager; }
            set
            {
                eventmanager = value;
            }
        }



        /// <summary>
        /// Der Name des Steuerelementes.
        /// </summary>
        [Browsable(true)
        , EditorBrowsable(EditorBrowsableState.Always)
        , Category("Behavior")
        , Description("Name des Steuerelementes.")
        , DefaultValue(typeof(string))]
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

    }
}
