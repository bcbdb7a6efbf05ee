using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;

using System.Runtime.InteropServices;
using DRAVOVIK.Serializer;

namespace DRAVOVIK.Controls.ToolStrips
{
    /// <summary>
    /// Serializerfähige, leistungsfähige Version der ToolStrip, für das Erstellen von Symbolleisten.
    /// </summary>
    [DefaultProperty("Items"), DefaultEvent("ItemClicked"), DesignerSerializer("System.Windows.Forms.Design.ToolStripCodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), Designer("System.Windows.Forms.Design.ToolStripDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), ToolboxBitmap(typeof(ToolStrip)), ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.MenuStrip), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class DRAVOVIKToolStrip : ToolStrip, ISerializableCtrl, ISerializableComponent, ITSTESerializable
    {
        private ISerializableEventManager eventmanager;


        #region ToolStripItem Member

        /// <summary>
        /// Create Special Buttons
        /// </summary>
        protected override ToolStripItem CreateDefaultItem(string text, Image image, EventHandler onClick)
        {
            // The designer passes "-" as the text for a separator entry, so that text yields a
            // serializable separator and any other text yields a serializable button.
            if (text == "-")
                return new DRAVOVIKToolStripSeparator();
            else
                return new DRAVOVIKToolStripButton(text, image, onClick);
        }

        #endregion


        #region ISerializableComponent Member

        /// <summary>
        /// Dieser Eigenschaft liefert den Typ des Steuerelementes.
        /// </summary>
        public string ClassName
        {
            get
            {
                // This string is the key the serializer uses to identify the control type and must
                // stay stable for saved settings.
                return "DRAVOVIKToolStrip";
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

        /// <summary>
        /// Name des Steuerelementes.
        /// </summary>
        [DefaultValue(typeof(string)), Description("Name des Steuerelementes."), Category("Behavior"), EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
        new public string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }



        /// <summary>
        /// Deserialisiert das Object.
        /// </summary>
        /// <param name="Data">Deserialisierungsdaten</param>
        /// <returns>Ergebnis der Deserialisierung mit </returns>
        public bool Deserialize(Deserializer Data)
        {
            // The cast yields null for any other deserializer type, and the next line then throws;
            // callers must pass a CtrlDeserializer.
            CtrlDeserializer deserialize = Data as CtrlDeserializer;

            return deserialize.deserializeToolStrip();
        }

        /// <summary>
        /// Serialisiert das Object.
        /// </summary>
        /// <param name="Data">Serialisierungsdaten</param>
        /// <returns>Ergebnis der Serialisierung</returns>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            CtrlSerializer serialize = Data as CtrlSerializer;
            // The fresh toolstrip is the default baseline the serializer compares against, so
            // unchanged properties are left out.
            DRAVOVIKToolStrip refObj = new DRAVOVIKToolStrip();
            return serialize.serializeToolStrip(refObj);
        }


        #endregion


        #region IServiceContainer Member

        /// <summary>
        /// Verhindert ein reinziehen von nicht ToolStripControlHosts via Drag und Drop.
        /// </summary>
        protected override object GetService(Type service)
        {
            // Replacing the type discovery service limits which item types the designer offers for
            // this strip.
            if (service == typeof(ITypeDiscoveryService))
                return new ToolStripTestDiscoveryService();
            return base.GetService(service);
        }

        /// <summary>
        /// Klasse zur Verhinderung ein reinziehen von anderen CHosts als ToolStripControlHost
        /// </summary>
        private class ToolStripTestDiscoveryService : ITypeDiscoveryService
        {
            public ICollection GetTypes(Type baseType, bool excludeGlobalTypes)
            {
                ArrayList col = new ArrayList();
                // For the ToolStripItem base type only ToolStripControlHost is reported; every
                // other base type gets an empty list.
                if (baseType == typeof(ToolStripItem))
                {
                    col.Add(typeof(ToolStripControlHost));
                    return col;
                }
                return new Type[0];
            }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// leerer Kontruktor
        /// </summary>
        public DRAVOVIKToolStrip()
            : base()
        {
        }


        #endregion
    }
}
