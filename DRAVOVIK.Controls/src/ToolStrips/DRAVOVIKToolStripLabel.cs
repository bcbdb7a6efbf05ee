using System.Drawing;
using System.Windows.Forms;
using System;
using DRAVOVIK.Serializer;

namespace DRAVOVIK.Controls.ToolStrips
{

    /// <summary>
    /// Stellt ein Element dar, das in ein objekt des Typs <see cref="ToolStrip"/> eingefühgt werden kann. 
    /// Dieses Steuerelemnet zeigt Text und/oder Bilder. 
    /// </summary>
    [ToolboxBitmap(typeof(ToolStripLabel))]
    public class DRAVOVIKToolStripLabel : ToolStripLabel, ISerializableComponent
    {

        /// <summary>
        /// Klasse einer implementierung der DRAVOVIK.Controls.ToolStrips.DRAVOVIKToolStripLabel.
        /// </summary>
        public DRAVOVIKToolStripLabel()
            : base() { }


        /// <summary>
        /// Klasse einer implementierung der DRAVOVIK.Controls.ToolStrips.DRAVOVIKToolStripLabel.
        /// </summary>
        /// <param name="Bild">
        /// Das Bild das dieser Klasse angehängt wird.
        /// </param>
        public DRAVOVIKToolStripLabel(Image Bild)
            : base(Bild) { }


        /// <summary>
        /// Klasse einer implementierung der DRAVOVIK.Controls.ToolStrips.DRAVOVIKToolStripLabel.
        /// </summary>
        /// <param name="Text">
        /// Der Text des Elementes.
        /// </param>
        public DRAVOVIKToolStripLabel(string Text)
            : base(Text) { }


        /// <summary>
        /// Klasse einer implementierung der DRAVOVIK.Controls.ToolStrips.DRAVOVIKToolStripLabel.
        /// </summary>
        /// <param name="item">
        /// Das ToolStripItem welches ein neues Element bilden kann.
        /// </param>
        public DRAVOVIKToolStripLabel(ToolStripItem item)
            : base(item.Name) { }


        /// <summary>
        /// Klasse einer implementierung der DRAVOVIK.Controls.ToolStrips.DRAVOVIKToolStripLabel.
        /// </summary>
        /// <param name="Text">
        /// Der Text des Elementes.
        /// </param>
        /// <param name="Bild">
        /// Das Bild das dieser Klasse angehängt wird.
        /// </param>
        public DRAVOVIKToolStripLabel(string Text, Image Bild)
            : base(Text, Bild) { }


        /// <summary>
        /// Klasse einer implementierung der DRAVOVIK.Controls.ToolStrips.DRAVOVIKToolStripLabel.
        /// </summary>
        /// <param name="Text">
        /// Der Text des Elementes.
        /// </param>
        /// <param name="Bild">
        /// Das Bild das dieser Klasse angehängt wird.
        /// </param>
        /// <param name="isLink">
        /// true, wenn das Beschriftungselement einen Hyperlink anzeigen soll, sonst false.
        /// </param>
        public DRAVOVIKToolStripLabel(string Text, Image Bild, bool isLink)
            : base(Text, Bild, isLink) { }


        /// <summary>
        /// Klasse einer implementierung der DRAVOVIK.Controls.ToolStrips.DRAVOVIKToolStripLabel.
        /// </summary>
        /// <param name="Text">
        /// Der Text des Elementes.
        /// </param>
        /// <param name="Bild">
        /// Das Bild das dieser Klasse angehängt wird.
        /// </param>
        /// <param name="isLink">
        /// true, wenn das Beschriftungselement einen Hyperlink anzeigen soll, sonst false.
        /// </param>
        /// <param name="OnClick">
        /// Der Ereignishandler mit dem das System.Windows.Forms.ToolStripItem.Click-Ereignis verknüpft werden soll.
        /// </param>
        public DRAVOVIKToolStripLabel(string Text, Image Bild, bool isLink, EventHandler OnClick)
            : base(Text, Bild, isLink, OnClick) { }


        /// <summary>
        /// Klasse einer implementierung der DRAVOVIK.Controls.ToolStrips.DRAVOVIKToolStripLabel.
        /// </summary>
        /// <param name="Text">
        /// Der Text des Elementes.
        /// </param>
        /// <param name="Bild">
        /// Das Bild das dieser Klasse angehängt wird.
        /// </param>
        /// <param name="isLink">
        /// true, wenn das Beschriftungselement einen Hyperlink anzeigen soll, sonst false.
        /// </param>
        /// <param name="OnClick">
        /// Der Ereignishandler mit dem das System.Windows.Forms.ToolStripItem.Click-Ereignis verknüpft werden soll.
        /// </param>
        /// <param name="Name">
        /// Der Name des Elementes.
        /// </param>
        public DRAVOVIKToolStripLabel(string Text, Image Bild, bool isLink, EventHandler OnClick, string Name)
            : base(Text, Bild, isLink, OnClick, Name) { }







        #region Serialisation

        /// <summary>
        /// Liefert und setzt Daten aus/in einem System.Windows.Forms.ToolStripLabel-Objekt.
        /// </summary>
        /// <param name="Data">
        /// Deserilat mit Deserlaisationsmöglichkeiten.
        /// </param>
        /// <returns>
        /// True, wenn erfolgreich, wenn nicht sollte keine änderung stattfinden.
        /// </returns>
        public bool Deserialize(Deserializer Data)
        {
            ComponentDeserializer DataComponent = Data as ComponentDeserializer;

            // The ToolStripItem properties are restored first. If that fails, none of the link
            // settings below are applied.
            bool Return = DataComponent.deserializeToolStripItem();
            if (Return)
            {
                // Every attribute is optional. A missing one leaves the property at its current
                // value, which may differ from the default if this label was changed before
                // loading.
                if (DataComponent.existsAttribut("ActiveLinkColor"))
                    ActiveLinkColor = DataComponent.getColor("ActiveLinkColor");

                if (DataComponent.existsAttribut("IsLink"))
                    IsLink = DataComponent.getBool("IsLink");

                if (DataComponent.existsAttribut("LinkBehavior"))
                    LinkBehavior = (LinkBehavior)DataComponent.getInt("LinkBehavior");

                if (DataComponent.existsAttribut("LinkColor"))
                    LinkColor = DataComponent.getColor("LinkColor");

                if (DataComponent.existsAttribut("LinkVisited"))
                    LinkVisited = DataComponent.getBool("LinkVisited");

                if (DataComponent.existsAttribut("VisitedLinkColor"))
                    VisitedLinkColor = DataComponent.getColor("VisitedLinkColor");
            }

            return Return;
        }


        /// <summary>
        /// Fügt Daten in einen System.Windows.Forms.ToolStripLabel-Objekt hinzu.
        /// </summary>
        /// <param name="Data">
        /// Serilat mit Serilisationsmöglichkeiten.
        /// </param>
        /// <returns>
        /// True, wenn erfolgreich, wenn nicht sollte keine änderung stattfinden.
        /// </returns>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            ComponentSerializer DataComponent = Data as ComponentSerializer;

            // The parameterless constructor gives the default values that every property is
            // compared against, including the ToolStripItem properties handled by
            // serializeToolStripItem.
            DRAVOVIKToolStripLabel compare = new DRAVOVIKToolStripLabel();
            // When this fails, no link attributes are written, mirroring Deserialize.
            bool Return = DataComponent.serializeToolStripItem(compare);
            if (Return)
            {
                // Only values that differ from the default are written, which keeps the output
                // small. Deserialize then leaves the unwritten properties untouched.
                if (!compare.ActiveLinkColor.Equals(ActiveLinkColor))
                    DataComponent.addAttribut("ActiveLinkColor", ActiveLinkColor);

                if (!compare.IsLink.Equals(IsLink))
                    DataComponent.addAttribut("IsLink", IsLink);

                // Written as int so that getInt in Deserialize can read it back.
                if (!compare.LinkBehavior.Equals(LinkBehavior))
                    DataComponent.addAttribut("LinkBehavior", (int)LinkBehavior);

                if (!compare.LinkColor.Equals(LinkColor))
                    DataComponent.addAttribut("LinkColor", LinkColor);

                if (!compare.LinkVisited.Equals(LinkVisited))
                    DataComponent.addAttribut("LinkVisited", LinkVisited);

                if (!compare.VisitedLinkColor.Equals(VisitedLinkColor))
                    DataComponent.addAttribut("VisitedLinkColor", VisitedLinkColor);
            }

            return Return;
        }


        /// <summary>
        /// Der Klassenname der Klasse als Zeichenfolge.
        /// </summary>
        public string ClassName
        {
            get
            {
                return "DRAVOVIKToolStripLabel";
            }
        }

        /// <summary>
        /// Only stored here; this class does not use it itself.
        /// </summary>
        private ISerializableEventManager eventmanager;
        /// <summary>
        /// Ein Verzeichnis über DRAVOVIK.Serializer.ISerializableComponent-Steuerelemente die auf Ereignisse überwacht werden können.
        /// </summary>
        public ISerializableEventManager EventManager
        {
            get { return eventmanager; }
            set
            {
                eventmanager = value;
            }
        }

        #endregion

        /// <summary>
        /// The interface member forwards to ToolStripItem.Name, so renaming through
        /// ISerializableComponent renames the item itself.
        /// </summary>
        string ISerializableComponent.Name
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }
    }
}
