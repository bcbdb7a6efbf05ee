/*
 * Wraps the ToolStrip progress bar so its range, step, style and value can be saved and restored
 * through the component serializer. Both directions first handle the shared ToolStripControlHost
 * attributes and continue only when that succeeds. After that, any exception from reading or
 * setting a property is caught and turned into a false result. Serialize writes only values that
 * differ from a new instance, and Deserialize applies only attributes that are present.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;


using DRAVOVIK.Serializer;
using DRAVOVIK.Serializer.Support;


namespace DRAVOVIK.Controls.ToolStrips
{
    [ToolboxBitmap(typeof(ToolStripProgressBar))]
    public class DRAVOVIKToolStripProgressBar : ToolStripProgressBar, ISerializableComponent
    {
        public DRAVOVIKToolStripProgressBar()
            : base()
        { }

        public DRAVOVIKToolStripProgressBar(string Name)
            : base(Name)
        { }

        public DRAVOVIKToolStripProgressBar(ToolStripItem item)
            : base()
        { }

        #region Serialisierung

        /// <summary>
        /// Data must be a ComponentDeserializer; for another type cData is null and the first call
        /// throws.
        /// </summary>
        public bool Deserialize(Deserializer Data)
        {
            ComponentDeserializer cData = Data as ComponentDeserializer;
            bool erfolg = cData.deserializeToolStripControlHost();

            if (erfolg)
            {
                try
                {
                    // Maximum and Minimum are set before Value so Value is checked against the
                    // loaded range. With a stored Maximum of 200 and Value of 150, setting Value
                    // first would meet the default Maximum of 100 and throw, which the catch
                    // reports as false. An exception stops the remaining attributes, and those
                    // already set stay applied.
                    if (cData.existsAttribut("Maximum"))
                        this.Maximum = cData.getInt("Maximum");

                    if (cData.existsAttribut("Minimum"))
                        this.Minimum = cData.getInt("Minimum");

                    if (cData.existsAttribut("RightToLeftLayout"))
                        this.RightToLeftLayout = cData.getBool("RightToLeftLayout");

                    if (cData.existsAttribut("Step"))
                        this.Step = cData.getInt("Step");

                    if (cData.existsAttribut("Style"))
                        this.Style = (ProgressBarStyle)cData.getInt("Style");

                    if (cData.existsAttribut("Value"))
                        this.Value = cData.getInt("Value");
                }
                catch (Exception)
                {
                    erfolg = false;
                }
            }
            return erfolg;
        }

        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            ComponentSerializer cData = Data as ComponentSerializer;

            // A new progress bar serves as the default for every comparison below and is also
            // passed to serializeToolStripControlHost.
            DRAVOVIKToolStripProgressBar Vergleich = new DRAVOVIKToolStripProgressBar();
            bool erfolg = cData.serializeToolStripControlHost(Vergleich);

            if (erfolg)
            {
                try
                {
                    if (this.Maximum != Vergleich.Maximum)
                        cData.addAttribut("Maximum", this.Maximum);

                    if (this.Minimum != Vergleich.Minimum)
                        cData.addAttribut("Minimum", this.Minimum);

                    if (this.RightToLeftLayout != Vergleich.RightToLeftLayout)
                        cData.addAttribut("RightToLeftLayout", this.RightToLeftLayout);

                    if (this.Step != Vergleich.Step)
                        cData.addAttribut("Step", this.Step);

                    // Style is stored as its int value, matching the cast in Deserialize.
                    if (this.Style != Vergleich.Style)
                        cData.addAttribut("Style", (int)this.Style);

                    if (this.Value != Vergleich.Value)
                        cData.addAttribut("Value", this.Value);

                }
                catch (Exception)
                {
                    erfolg = false;
                }
            }
            return erfolg;
        }

        public string ClassName
        {
            get
            {
                return "DRAVOVIKToolStripProgressBar";
            }
        }

        #endregion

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

        /// <summary>
        /// Explicit interface implementation forwarding to the item's Name.
        /// </summary>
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
