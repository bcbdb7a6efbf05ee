/*
 * Wraps the status strip label so its link appearance, borders and spring layout can be saved and
 * restored through the component serializer. Serialize first writes the shared ToolStripItem
 * attributes, compared against a new label, and then each label-specific property that differs
 * from that label. Deserialize reads the shared attributes and then applies each specific
 * attribute that is present. Colors use the serializer's color support, enumerations travel as
 * ints, and nothing after the shared step runs when that step fails.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Controls.ToolStrips
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.MenuStrip)]
    [ToolboxBitmap(typeof(ToolStripStatusLabel))]
    public class DRAVOVIKToolStripStatusLabel : ToolStripStatusLabel, ISerializableComponent
    {
        public DRAVOVIKToolStripStatusLabel() :
            base()
        { }

        public DRAVOVIKToolStripStatusLabel(Image Bild) :
            base(Bild)
        { }

        public DRAVOVIKToolStripStatusLabel(string Text) :
            base(Text)
        { }

        /// <summary>
        /// Takes only the Text of the given item; its image, name and other settings are not
        /// copied, and a null item throws when its Text is read.
        /// </summary>
        public DRAVOVIKToolStripStatusLabel(ToolStripItem item) :
            base(item.Text)
        { }

        public DRAVOVIKToolStripStatusLabel(string Text, Image Bild) :
            base(Text, Bild)
        { }

        public DRAVOVIKToolStripStatusLabel(string Text, Image Bild, EventHandler OnClick) :
            base(Text, Bild, OnClick)
        { }

        public DRAVOVIKToolStripStatusLabel(string Text, Image Bild, EventHandler OnClick, string Name) :
            base(Text, Bild, OnClick, Name)
        { }

        #region Serialize & Deserialize

        /// <summary>
        /// Data must be a ComponentDeserializer; for any other type cData is null and the first
        /// call throws. Unlike the progress bar, exceptions from the setters here are not caught
        /// and reach the caller.
        /// </summary>
        public bool Deserialize(Deserializer Data)
        {
            ComponentDeserializer cData = Data as ComponentDeserializer;
            bool erfolg = cData.deserializeToolStripItem();

            if (erfolg)
            {
                if (cData.existsAttribut("ActiveLinkColor"))
                    this.ActiveLinkColor = cData.getColor("ActiveLinkColor");

                if (cData.existsAttribut("IsLink"))
                    this.IsLink = cData.getBool("IsLink");

                if (cData.existsAttribut("LinkBehavior"))
                    this.LinkBehavior = (LinkBehavior)cData.getInt("LinkBehavior");

                if (cData.existsAttribut("LinkColor"))
                    this.LinkColor = cData.getColor("LinkColor");

                if (cData.existsAttribut("LinkVisited"))
                    this.LinkVisited = cData.getBool("LinkVisited");

                if (cData.existsAttribut("VisitedLinkColor"))
                    this.VisitedLinkColor = cData.getColor("VisitedLinkColor");

                // BorderSides is a flags enumeration, so one stored int can hold several sides at
                // once; for example Left | Right is stored as 5 and cast back to both sides.
                if (cData.existsAttribut("BorderSides"))
                    this.BorderSides = (ToolStripStatusLabelBorderSides)cData.getInt("BorderSides");

                if (cData.existsAttribut("BorderStyle"))
                    this.BorderStyle = (Border3DStyle)cData.getInt("BorderStyle");

                if (cData.existsAttribut("Spring"))
                    this.Spring = cData.getBool("Spring");
            }
            return erfolg;
        }

        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            ComponentSerializer cData = Data as ComponentSerializer;

            // A new label provides the default for each comparison and is handed to
            // serializeToolStripItem, so only settings changed from a fresh label are written.
            DRAVOVIKToolStripStatusLabel Vergleich = new DRAVOVIKToolStripStatusLabel();
            bool erfolg = cData.serializeToolStripItem(Vergleich);

            if (erfolg)
            {
                // Equals is used for colors and enumerations alike; a color is written whenever
                // Color.Equals reports a difference from the default label's color.
                if (!this.ActiveLinkColor.Equals(Vergleich.ActiveLinkColor))
                    cData.addAttribut("ActiveLinkColor", this.ActiveLinkColor);

                if (!this.IsLink.Equals(Vergleich.IsLink))
                    cData.addAttribut("IsLink", this.IsLink);

                if (!this.LinkBehavior.Equals(Vergleich.LinkBehavior))
                    cData.addAttribut("LinkBehavior", (int)this.LinkBehavior);

                if (!this.LinkColor.Equals(Vergleich.LinkColor))
                    cData.addAttribut("LinkColor", this.LinkColor);

                if (!this.LinkVisited.Equals(Vergleich.LinkVisited))
                    cData.addAttribut("LinkVisited", this.LinkVisited);

                if (!this.VisitedLinkColor.Equals(Vergleich.VisitedLinkColor))
                    cData.addAttribut("VisitedLinkColor", this.VisitedLinkColor);

                if (!this.BorderSides.Equals(Vergleich.BorderSides))
                    cData.addAttribut("BorderSides", (int)this.BorderSides);

                if (!this.BorderStyle.Equals(Vergleich.BorderStyle))
                    cData.addAttribut("BorderStyle", (int)this.BorderStyle);

                if (!this.Spring.Equals(Vergleich.Spring))
                    cData.addAttribut("Spring", this.Spring);
            }
            return erfolg;
        }

        /// <summary>
        /// Constant type identifier, returned the same whatever the runtime type of the instance.
        /// </summary>
        public string ClassName
        {
            get
            {
                return "DRAVOVIKToolStripStatusLabel";
            }
        }

        #endregion

        /// <summary>
        /// Holds the event manager assigned through EventManager; it is null until a caller sets
        /// it.
        /// </summary>
        private ISerializableEventManager eventmanager;

        #region ISerializableComponent Members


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

        #endregion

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
    }
}
