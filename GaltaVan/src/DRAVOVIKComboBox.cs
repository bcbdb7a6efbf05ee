/*
 * Wraps the WinForms combo box for the control serializer. Serialize writes the shared default
 * attributes and then each property that differs from a freshly built combo box. Deserialize reads
 * back whichever of those attributes are present. The item list travels as one string joined with
 * '|' and is split on the same character when loaded. EventManager only holds an event manager
 * that is handed in from outside.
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
	// ---------- DRAVOVIKComboBox ----------

	/// <summary>
	/// Zusammenfassung für DRAVOVIKComboBox.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
	public class DRAVOVIKComboBox : ComboBox, ISerializableCtrl
	{
		private ISerializableEventManager eventmanager = null;
        /// <summary>
        /// Deserializiert die Control
        /// </summary>
        /// <param name="Data">Der Deserialisierer, der für die Deserialisierung verwendet wird.</param>
        public virtual bool Deserialize(Deserializer Data)
        {
            // Starts true, so a Data that is not a CtrlDeserializer still reports success, whereas
            // Serialize reports false in that case. Otherwise the shared default attributes decide
            // the result.
            bool Result = true;
            CtrlDeserializer Deserial = Data as CtrlDeserializer;
            if (Deserial != null)
            {
                //Behavior
                if (Deserial.existsAttribut("DropDownStyle")) this.DropDownStyle = (ComboBoxStyle) Deserial.getInt("DropDownStyle");
                if (Deserial.existsAttribut("DropDownWidth")) this.DropDownWidth = Deserial.getInt("DropDownWidth");
                if (Deserial.existsAttribut("DroppedDown")) this.DroppedDown = Deserial.getBool("DroppedDown");
                if (Deserial.existsAttribut("IntegralHeight")) this.IntegralHeight = Deserial.getBool("IntegralHeight");
                if (Deserial.existsAttribut("ItemHeight")) this.ItemHeight = Deserial.getInt("ItemHeight");                 
                if (Deserial.existsAttribut("Items"))
                {
                    // Splits the '|'-joined string written by Serialize. Each piece is added as a
                    // string after any items already in the list, so an item text that itself
                    // contains '|' loads as several items.
                    string[] Items=Deserial.getString("Items").Split('|');
                    for (int i=0; i<Items.Length; i++)
                    {
                        this.Items.Add(Items[i]);
                    }
                }
                if (Deserial.existsAttribut("MaxDropDownItems")) this.MaxDropDownItems = Deserial.getInt("MaxDropDownItems");
                if (Deserial.existsAttribut("MaxLength")) this.MaxLength = Deserial.getInt("MaxLength");
                // Read after Items so the stored index refers to the items just added.
                if (Deserial.existsAttribut("SelectedIndex")) this.SelectedIndex = Deserial.getInt("SelectedIndex");
                if (Deserial.existsAttribut("Sorted")) this.Sorted = Deserial.getBool("Sorted");
                if (Deserial.existsAttribut("Text")) this.Text = Deserial.getString("Text");
                // The shared default attributes are applied last here, after the combo-specific
                // ones, which is the reverse of Serialize's order.
                Result = Deserial.deserializeDefaultAttribute();
            }
            return Result;
        }

		[Description("Name des Steuerelementes.")]
		[DefaultValue(typeof(string))]
		[Category("Behavior")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }


    public virtual string ClassName
    {
            get { return "DRAVOVIKComboBox"; }
        }


        public virtual bool Serialize(Serializer Data)
        {
            bool Result = false;
            CtrlSerializer Serial = Data as CtrlSerializer;
            if (Serial != null)
            {
                //Behavior
                Result = Serial.serializeDefaultAttribute();
                // Default reference: each property below is written only when it differs from this
                // fresh instance's value.
                DRAVOVIKComboBox standardBox = new DRAVOVIKComboBox();
                // DropDownStyle is stored as its int value to match the getInt read and cast in
                // Deserialize.
                if (!this.DropDownStyle.Equals(standardBox.DropDownStyle)) Serial.addAttribut("DropDownStyle", (int)(this.DropDownStyle));
                if (!this.DropDownWidth.Equals(standardBox.DropDownWidth)) Serial.addAttribut("DropDownWidth", this.DropDownWidth);
                if (!this.DroppedDown.Equals(standardBox.DroppedDown)) Serial.addAttribut("DroppedDown", this.DroppedDown);                
                if (!this.IntegralHeight.Equals(standardBox.IntegralHeight)) Serial.addAttribut("IntegralHeight", this.IntegralHeight);
                if (!this.ItemHeight.Equals(standardBox.ItemHeight)) Serial.addAttribut("ItemHeight", this.ItemHeight);
                if (!this.Items.Equals(standardBox.Items))
                {
                    string Items = "";
                    foreach (object it in this.Items)
                    {
                        // Each item is stored as its ToString text followed by '|'. For example,
                        // items A and B give "A|B|" before trimming.
                        Items += it.ToString();
                        Items += "|";
                    }
                    // Removes the trailing separator, turning "A|B|" into "A|B". An empty list
                    // leaves the string empty, and then no Items attribute is written.
                    if (Items.Length > 0)
                    {
                        Items = Items.Remove(Items.Length - 1, 1);
                        Serial.addAttribut("Items", Items);
                    }
                }
                if (!this.MaxDropDownItems.Equals(standardBox.MaxDropDownItems)) Serial.addAttribut("MaxDropDownItems", this.MaxDropDownItems);
                if (!this.MaxLength.Equals(standardBox.MaxLength)) Serial.addAttribut("MaxLength", this.MaxLength);
                // A fresh combo box has SelectedIndex -1, so any actual selection is stored.
                if (!this.SelectedIndex.Equals(standardBox.SelectedIndex)) Serial.addAttribut("SelectedIndex", this.SelectedIndex);
                if (!this.Sorted.Equals(standardBox.Sorted)) Serial.addAttribut("Sorted", this.Sorted);
                if (!this.Text.Equals(standardBox.Text)) Serial.addAttribut("Text", this.Text);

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
