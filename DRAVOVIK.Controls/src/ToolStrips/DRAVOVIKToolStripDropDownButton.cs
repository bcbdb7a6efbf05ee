using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.ComponentModel.Design;
using DRAVOVIK.Serializer;
using DRAVOVIK.Controls.Designers;
using System.Windows.Forms.Design;

namespace DRAVOVIK.Controls.ToolStrips
{
    /// <summary>
    /// Serializerfähige Erweiterung des ToolStripDropDownButton Steuerelementes.
    /// </summary>
    [ToolboxBitmap(typeof(ToolStripDropDownButton)), ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.MenuStrip), Designer(typeof(DRAVOVIKRootDesigner), typeof(IRootDesigner))]
    public class DRAVOVIKToolStripDropDownButton : ToolStripDropDownButton, ISerializableComponent, ITSTESerializable
    {
        private ISerializableEventManager eventmanager;


        #region ISerializableComponent Member

        /// <summary>
        /// Name of the DRAVOVIKComponent class.
        /// </summary>
        public string ClassName
        {
            get
            {
                // This string is the key the serializer uses to identify the control type, so
                // changing it breaks reading settings that were already saved.
                return "DRAVOVIKToolStripDropDownButton";
            }
        }

        /// <summary>
        /// Dieser Eigenschaft liefert und setzt den EventManager, der für das serialisieren zuständig ist.
        /// </summary>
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

        /// <summary>
        /// Deserialisiert das Object.
        /// </summary>
        /// <param name="Data">Deserialisierungsdaten</param>
        /// <returns>Ergebnis der Deserialisierung mit </returns>
        public bool Deserialize(Deserializer Data)
        {
            // The cast yields null for any other deserializer type, and the next line then throws
            // a NullReferenceException; callers must pass a ComponentDeserializer.
            ComponentDeserializer deserialize = Data as ComponentDeserializer;
            // The shared drop-down item attributes are restored first; ShowDropDownArrow is only
            // applied when that step reports success.
            bool result = deserialize.deserializeToolDropDownItem();
            if (result)
            {
                // Only attributes that were written are applied, so a missing entry leaves the
                // value of a fresh control in place.
                if (deserialize.existsAttribut("ShowDropDownArrow"))
                {
                    this.ShowDropDownArrow = deserialize.getBool("ShowDropDownArrow");
                }
            }
            return result;
        }

        /// <summary>
        /// Serialisiert das Object.
        /// </summary>
        /// <param name="Data">Serialisierungsdaten</param>
        /// <returns>Ergebnis der Serialisierung</returns>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            // The cast yields null for any other serializer type, and the call below then throws;
            // callers must pass a ComponentSerializer.
            ComponentSerializer serialize = Data as ComponentSerializer;
            // A freshly constructed button supplies the default values, so only settings that
            // differ from a new control are written.
            DRAVOVIKToolStripDropDownButton refObj = new DRAVOVIKToolStripDropDownButton();

            // The shared drop-down item attributes are written against the same reference object
            // before the button-specific ones.
            bool result = serialize.serializeToolStripDropDownItem(refObj);
            if (result)
            {
                // Only differences are written, which matches the existence checks in Deserialize:
                // an omitted attribute means the default.
                if (!refObj.ShowDropDownArrow.Equals(this.ShowDropDownArrow))
                {
                    serialize.addAttribut("ShowDropDownArrow", this.ShowDropDownArrow);
                }
            }
            return result;
        }


        #endregion


        #region Constructor

        /// <summary>
        /// Leerer Kontruktor.
        /// </summary>
        public DRAVOVIKToolStripDropDownButton()
            : base()
        {

        }

        /// <summary>
        /// Initialisiert ein neues von ToolStripDropDownItem abgeleitetes Element mit der Angegebenen Grafik.
        /// </summary>
        /// <param name="Bild">Anzuzeigendes Grafikobjekt.</param>
        public DRAVOVIKToolStripDropDownButton(Image Bild)
            : base(Bild)
        {

        }

        /// <summary>
        /// Initialisiert ein neues von ToolStripDropDownItem abgeleitetes Element mit dem angegebenen Text.
        /// </summary>
        /// <param name="Text">Anzuzeigender Text.</param>
        public DRAVOVIKToolStripDropDownButton(string Text)
            : base(Text)
        {

        }

        /// <summary>
        /// Initialisiert ein neues von ToolStripDropDownItem abgeleitetes Element mit dem Text des angegebenen Elementes.
        /// </summary>
        /// <param name="item">Element, dessen Text übernommen wird.</param>
        public DRAVOVIKToolStripDropDownButton(ToolStripItem item)
            : base(item.Text)
        {

        }

        /// <summary>
        /// Initialisiert eine neue Instanz der ToolStripDropDownButton-Klasse mit dem angegebenen Text und der angegebenen Grafik.
        /// </summary>
        /// <param name="Text">Anzuzeigender Text.</param>
        /// <param name="Bild">Anzuzeigendes Grafikobjekt.</param>
        public DRAVOVIKToolStripDropDownButton(string Text, Image Bild)
            : base(Text, Bild)
        {

        }

        /// <summary>
        /// Initialisiert eine neue Instanz der ToolStripDropDownButton-Klasse mit dem angegebenen Text, der angegebenen Grafik und mit der angegebenen Methode zur Behandlung des Click-Ereignisses.
        /// </summary>
        /// <param name="OnClick">Ereignisbehandlungsroutine, die beim Auftreten des Click-Ereignisses aufgerufen wird.</param>
        /// <param name="Text">Anzuzeigender Text.</param>
        /// <param name="Bild">Anzuzeigendes Grafikobjekt.</param>
        public DRAVOVIKToolStripDropDownButton(string Text, Image Bild, EventHandler OnClick)
            : base(Text, Bild, OnClick)
        {

        }

        /// <summary>
        /// Initialisiert eine neue Instanz der ToolStripDropDownButton-Klasse mit dem angegebenen Text, der angegebenen Grafik und der angegebenen Unterelement-Gruppe.
        /// </summary>
        /// <param name="Text">Anzuzeigender Text.</param>
        /// <param name="Items">Gruppe von ToolStripItem-Untermenüelementen.</param>
        /// <param name="Bild">Anzuzeigendes Grafikobjekt.</param>
        public DRAVOVIKToolStripDropDownButton(string Text, Image Bild, ToolStripItem[] Items)
            : base(Text, Bild, Items)
        {

        }

        /// <summary>
        /// Initialisiert eine neue Instanz der ToolStripDropDownButton-Klasse mit dem angegebenen Text und der angegebenen Grafik und führt eine Methode zur Behandlung des Click-Ereignisses aus. Die angegebene Objektzuordnung wird verwendet, um das Element zu referenzieren.
        /// </summary>
        /// <param name="OnClick">Ereignisbehandlungsroutine, die beim Auftreten des Click-Ereignisses aufgerufen wird.</param>
        /// <param name="Text">Anzuzeigender Text.</param>
        /// <param name="Bild">Anzuzeigendes Grafikobjekt.</param>
        /// <param name="Name">Name des Schaltflächen-Elements.</param>
        public DRAVOVIKToolStripDropDownButton(string Text, Image Bild, EventHandler OnClick, string Name)
            : base(Text, Bild, OnClick, Name)
        {

        }
        #endregion
    }
}
