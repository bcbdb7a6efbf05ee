/*
 * A tool strip separator that works with the component-level serializer. It has no settings of its
 * own, so saving and loading go wholly to the generic tool strip item routines. Its Name is
 * exposed through the serializable interface by forwarding to the inherited item name.
 */
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DRAVOVIK.Serializer;
using DRAVOVIK.Controls.Designers;


namespace DRAVOVIK.Controls.ToolStrips
{
    [ToolboxBitmap(typeof(ToolStripSeparator))]
    public class DRAVOVIKToolStripSeparator
    : ToolStripSeparator
    , ISerializableComponent
    {
        // Data
        private DRAVOVIK.Serializer.ISerializableEventManager eventmanager;

        // Methods
        public DRAVOVIKToolStripSeparator() : base()
        {
        }
        /// <summary>
        /// The item argument is not used. This constructor builds the same separator as the
        /// parameterless one.
        /// </summary>
        public DRAVOVIKToolStripSeparator(ToolStripItem item) : base()
        {
        }
        public bool Deserialize(DRAVOVIK.Serializer.Deserializer Data)
        {
            ComponentDeserializer cd = Data as ComponentDeserializer;
            return cd.deserializeToolStripItem();
        }
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            ComponentSerializer cs = Data as ComponentSerializer;
            // A new separator provides the default values that serializeToolStripItem compares
            // against.
            DRAVOVIKToolStripSeparator def = new DRAVOVIKToolStripSeparator();
            return cs.serializeToolStripItem(def);
        }
        public string ClassName
        {
            get
            {
                return "DRAVOVIKToolStripSeparator";
            }
        }
        public ISerializableEventManager EventManager 
        {
            get
            {
                return this.eventmanager;
            }
            set
            {
                this.eventmanager = value;
            }
        }
        /// <summary>
        /// An explicit interface implementation that forwards to the inherited Name, so serializer
        /// code working through ISerializableComponent reads and writes the same name.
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
