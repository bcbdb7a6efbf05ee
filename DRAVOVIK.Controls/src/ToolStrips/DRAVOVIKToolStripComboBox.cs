/*
 * Lets a tool-strip combo box be stored by the DRAVOVIK serializer. Serialize first hands a
 * freshly built reference instance to serializeToolStripControlHost for the host attributes. Only
 * if that succeeds does it add each combo-box property whose value differs from the reference.
 * Deserialize mirrors this: it restores the host attributes first, then each combo-box attribute
 * present in the data. Properties left at their defaults are therefore absent from the output and
 * keep the new instance's defaults on reading. Enum properties are stored as integers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using System.Drawing;
using System.Security.Permissions;
using DRAVOVIK.Serializer;





namespace DRAVOVIK.Controls.ToolStrips
{
    /// <summary>
    /// Serializerfähige, modifizierbare Erweiterung des Windows-Controles ToolStripComboBox.
    /// </summary>
    [DesignTimeVisible(true), ToolboxBitmap(typeof(ToolStripComboBox))]
    public class DRAVOVIKToolStripComboBox : ToolStripComboBox, ISerializableComponent, ITSTESerializable
    {
        /// <summary>
        /// Held only for the serializer; set and read solely through EventManager.
        /// </summary>
        private DRAVOVIK.Serializer.ISerializableEventManager eventmanager;


        #region ISerializableComponent Member

        /// <summary>
        /// Name of the DRAVOVIKComponent class.
        /// </summary>
        public string ClassName
        {
            get
            {
                // Fixed string that identifies this component type to the serializer.
                return "DRAVOVIKToolStripComboBox";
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
        /// Explicit implementation, reachable only through the interface, that forwards to the
        /// item's own Name.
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

        /// <summary>
        /// Deserialisiert das Object.
        /// </summary>
        /// <param name="Data">Deserialisierungsdaten</param>
        /// <returns>Ergebnis der Deserialisierung mit </returns>
        public bool Deserialize(Deserializer Data)
        {
            // No null check follows: any other deserializer type makes this cast null and the next
            // call throws a NullReferenceException.
            ComponentDeserializer deserialize = Data as ComponentDeserializer;
            // The host attributes are read first, so their values are already in place before the
            // combo-box properties below are set.
            bool result = deserialize.deserializeToolStripControlHost();

            // When the host attributes fail to load, no combo-box attribute is read and false is
            // returned.
            if (result)
            {
                #region <DRAVOVIKToolStripComboBox>

                if (deserialize.existsAttribut("AutoCompleteCustomSource"))
                {
                    // Read back as the collection type that Serialize hands to addAttribut.
                    this.AutoCompleteCustomSource = deserialize.getAutoCompleteStringCollection("AutoCompleteCustomSource");
                }
                if (deserialize.existsAttribut("AutoCompleteMode"))
                {
                    // Enum values are stored as integers and cast back here; AutoCompleteSource
                    // and FlatStyle below follow the same pattern.
                    this.AutoCompleteMode = (System.Windows.Forms.AutoCompleteMode)deserialize.getInt("AutoCompleteMode");
                }
                if (deserialize.existsAttribut("AutoCompleteSource"))
                {
                    this.AutoCompleteSource = (System.Windows.Forms.AutoCompleteSource)deserialize.getInt("AutoCompleteSource");
                }
                if (deserialize.existsAttribut("DropDownHeight"))
                {
                    // The ComboBox setter rejects values below 1 with an
                    // ArgumentOutOfRangeException, so a stored height must be positive.
                    this.DropDownHeight = deserialize.getInt("DropDownHeight");
                }
                if (deserialize.existsAttribut("DropDownWidth"))
                {
                    this.DropDownWidth = deserialize.getInt("DropDownWidth");
                }
                if (deserialize.existsAttribut("DroppedDown"))
                {
                    this.DroppedDown = deserialize.getBool("DroppedDown");
                }
                if (deserialize.existsAttribut("FlatStyle"))
                {
                    this.FlatStyle = (System.Windows.Forms.FlatStyle)deserialize.getInt("FlatStyle");
                }
                if (deserialize.existsAttribut("IntegralHeight"))
                {
                    this.IntegralHeight = deserialize.getBool("IntegralHeight");
                }
                if (deserialize.existsAttribut("MaxDropDownItems"))
                {
                    this.MaxDropDownItems = deserialize.getInt("MaxDropDownItems");
                }
                if (deserialize.existsAttribut("MaxLength"))
                {
                    this.MaxLength = deserialize.getInt("MaxLength");
                }
                if (deserialize.existsAttribut("SelectedIndex"))
                {
                    // The index must be -1 or fall within the items present at this point,
                    // otherwise the ComboBox setter throws ArgumentOutOfRangeException; the text
                    // and selection attributes after it are applied on top of this selection.
                    this.SelectedIndex = deserialize.getInt("SelectedIndex");
                }
                if (deserialize.existsAttribut("SelectedText"))
                {
                    this.SelectedText = deserialize.getString("SelectedText");
                }
                if (deserialize.existsAttribut("SelectionLength"))
                {
                    this.SelectionLength = deserialize.getInt("SelectionLength");
                }
                if (deserialize.existsAttribut("SelectionStart"))
                {
                    this.SelectionStart = deserialize.getInt("SelectionStart");
                }
                if (deserialize.existsAttribut("Sorted"))
                {
                    this.Sorted = deserialize.getBool("Sorted");
                }
                #endregion
            }
            // Reports only the host-attribute result; setting the individual properties does not
            // change it.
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
            // This new instance holds the default values that every comparison below is measured
            // against; it is also passed to the host-attribute call.
            DRAVOVIKToolStripComboBox refObj = new DRAVOVIKToolStripComboBox();
            // Its result gates all combo-box attributes: on false nothing more is added and false
            // is returned.
            bool result = serialize.serializeToolStripControlHost(refObj);
            if (result)
            {
                #region <DRAVOVIKToolStripComboBox>

                // AutoCompleteCustomSource
                if (!refObj.AutoCompleteCustomSource.Equals(this.AutoCompleteCustomSource))
                {
                    // The collection object itself is handed to the serializer; Deserialize reads
                    // it back with getAutoCompleteStringCollection.
                    serialize.addAttribut("AutoCompleteCustomSource", this.AutoCompleteCustomSource);
                }
                // AutoCompleteMode
                if (!refObj.AutoCompleteMode.Equals(this.AutoCompleteMode))
                {
                    // Written as the enum's integer value so that Deserialize can read it with
                    // getInt and cast it back.
                    serialize.addAttribut("AutoCompleteMode", (int)this.AutoCompleteMode);
                }
                // AutoCompleteSource
                if (!refObj.AutoCompleteSource.Equals(this.AutoCompleteSource))
                {
                    serialize.addAttribut("AutoCompleteSource", (int)this.AutoCompleteSource);
                }
                // DropDownHeight
                int dropDownHeight = refObj.DropDownHeight;
                // The default is copied into a local first and compared with Equals; the same
                // pattern repeats for the remaining numeric, bool and string properties.
                if (!dropDownHeight.Equals(this.DropDownHeight))
                {
                    serialize.addAttribut("DropDownHeight", this.DropDownHeight);
                }
                // DropDownWidth
                int dropDownWidth = refObj.DropDownWidth;
                if (!dropDownWidth.Equals(this.DropDownWidth))
                {
                    serialize.addAttribut("DropDownWidth", this.DropDownWidth);
                }
                // DroppedDown
                bool droppedDown = refObj.DroppedDown;
                if (!droppedDown.Equals(this.DroppedDown))
                {
                    serialize.addAttribut("DroppedDown", this.DroppedDown);
                }
                // FlatStyle
                if (!refObj.FlatStyle.Equals(this.FlatStyle))
                {
                    // For example, FlatStyle.Popup is written as 1 and turned back into Popup by
                    // the cast in Deserialize.
                    serialize.addAttribut("FlatStyle", (int)this.FlatStyle);
                }
                // IntegralHeight
                bool integralHeight = refObj.IntegralHeight;
                if (!integralHeight.Equals(this.IntegralHeight))
                {
                    serialize.addAttribut("IntegralHeight", this.IntegralHeight);
                }
                // MaxDropDownItems
                int maxDropDownItems = refObj.MaxDropDownItems;
                // For example, with the ComboBox default of 8 nothing is written, while 12 writes
                // MaxDropDownItems=12, which Deserialize restores; an absent attribute leaves the
                // default in place.
                if (!maxDropDownItems.Equals(this.MaxDropDownItems))
                {
                    serialize.addAttribut("MaxDropDownItems", this.MaxDropDownItems);
                }
                // MaxLength
                int maxLength = refObj.MaxLength;
                if (!maxLength.Equals(this.MaxLength))
                {
                    serialize.addAttribut("MaxLength", this.MaxLength);
                }
                // SelectedIndex
                int selectedIndex = refObj.SelectedIndex;
                if (!selectedIndex.Equals(this.SelectedIndex))
                {
                    // Stored as a plain index, so on reading it only makes sense against the same
                    // item list.
                    serialize.addAttribut("SelectedIndex", this.SelectedIndex);
                }
                // SelectedText
                string selectedText = refObj.SelectedText;
                if (!selectedText.Equals(this.SelectedText))
                {
                    // Deserialize applies this after SelectedIndex, so the stored text replaces
                    // the selected part of whatever that index selected.
                    serialize.addAttribut("SelectedText", this.SelectedText);
                }
                // SelectionLength
                int selectionLength = refObj.SelectionLength;
                if (!selectionLength.Equals(this.SelectionLength))
                {
                    serialize.addAttribut("SelectionLength", this.SelectionLength);
                }
                // SelectionStart
                int selectionStart = refObj.SelectionStart;
                if (!selectionStart.Equals(this.SelectionStart))
                {
                    // Written after SelectionLength, matching the order in which Deserialize
                    // applies the two values.
                    serialize.addAttribut("SelectionStart", this.SelectionStart);
                }
                // Sorted
                bool sorted = refObj.Sorted;
                if (!sorted.Equals(this.Sorted))
                {
                    serialize.addAttribut("Sorted", this.Sorted);
                }
                #endregion
            }
            // Reports only the host-attribute result; the addAttribut calls above do not change
            // it.
            return result;
        }


        #endregion


        #region Constructor

        /// <summary>
        /// leerer Konstruktor
        /// </summary>
        public DRAVOVIKToolStripComboBox()
            : base()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der ToolStripComboBox-Klasse mit dem angegebenen Namen.
        /// </summary>
        /// <param name="Name">Name des ToolStripItem.</param>
        public DRAVOVIKToolStripComboBox(string Name)
            : base(Name)
        {

        }

        /// <summary>
        /// Initialisiert eine neue Instanz der ToolStripComboBox-Klasse, die eine benutzerdefinierte Steuerelement als Host verwendet.
        /// </summary>
        /// <param name="control">Auszuführendes Steuerelement in der ToolStrip-Leiste.</param>
        public DRAVOVIKToolStripComboBox(Control control)
            : base(control)
        {

        }

        /// <summary>
        /// Initialisiert eine neue Instanz der ToolStripComboBox-Klasse mit dem Namen des angegebenen Elementes.
        /// </summary>
        /// <param name="item">Element, dessen Name übernommen wird.</param>
        public DRAVOVIKToolStripComboBox(ToolStripItem item)
            : base(item.Name)
        {
        }


        #endregion
    }
}
