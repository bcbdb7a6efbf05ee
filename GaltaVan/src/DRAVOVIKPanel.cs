/*
 * Makes a Panel that can write itself to and read itself back from the DRAVOVIK serializer, and
 * that opens in the Windows Forms designer as a root document surface. Serialize writes the shared
 * default attributes, then adds BorderStyle only when it differs from a new panel's value.
 * Deserialize restores BorderStyle if it is present, then the default attributes. Both do their
 * work only when given the control-specific serializer subtype.
 */
using System;
using System.Windows.Forms;
using DRAVOVIK.Serializer;
using System.ComponentModel;
using System.Drawing;
using System.ComponentModel.Design.Serialization;
using IServiceProvider = System.IServiceProvider;
using System.ComponentModel.Design;
using System.Drawing.Design;
using ControlDesigner = System.Windows.Forms.Design.ControlDesigner;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using DesignerVerb = System.ComponentModel.Design.DesignerVerb;



namespace GaltaVan
{
    [ToolboxBitmap(typeof(Panel))]
    [Designer(typeof(DRAVOVIKRootDesigner), typeof(IRootDesigner))]
    public class DRAVOVIKPanel : Panel, ISerializableCtrl
    {
        ISerializableEventManager eventmanager;




        public virtual bool Deserialize(Deserializer Data)
        {
            bool error = false;
            CtrlDeserializer d;
            // Any other Deserializer subtype returns false without touching a property.
            if ((d = Data as CtrlDeserializer) == null)
                return error;

            if (d.existsAttribut("BorderStyle"))
            {
                this.BorderStyle = d.getBorderStyle("BorderStyle");
            }

            // The result of the default attributes is the return value, and the BorderStyle step
            // does not affect it.
            error = d.deserializeDefaultAttribute();

            return error;
        }

        public virtual bool Serialize(Serializer Data)
        {
            bool error = false;
            CtrlSerializer d;
            if ((d = Data as CtrlSerializer) != null)
            {
                error = d.serializeDefaultAttribute();

                // A freshly constructed panel supplies the default BorderStyle, so a value equal
                // to it is left out of the output and a later Deserialize leaves BorderStyle as it
                // is.
                DRAVOVIKPanel comp = new DRAVOVIKPanel();
                if (!this.BorderStyle.Equals(comp.BorderStyle))
                {
                    d.addAttribut("BorderStyle", this.BorderStyle);
                }
            }
            return error;
        }

        public virtual string ClassName
        {
            get
            {
                return "DRAVOVIKPanel";
            }
        }
        public virtual ISerializableEventManager EventManager
        {
            set
            {
                this.eventmanager = value;
            }
            get
            {
                return this.eventmanager;
            }
        }

        /// <summary>
        /// This is redeclared with new so it can carry designer attributes, and values pass
        /// straight through to base Name.
        /// </summary>
        [Description("Name des Steuerelementes.")]
        [Browsable(true)]
        [DefaultValue(typeof(string))]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Behavior")]
        public new string Name
        {
            set
            {
                base.Name = value;
            }
            get
            {
                return base.Name;
            }
        }


    }


    public class DRAVOVIKRootDesigner : System.Windows.Forms.Design.DocumentDesigner
    {

        public DRAVOVIKRootDesigner() : base()
        {
        }
    }

}
