namespace DRAVOVIK.Controls.Texte
{
    /// <summary>
    /// Das GaltaVan.DRAVOVIKTextBox unter dem Namen der Controls-Bibliothek; die Enums beider
    /// Bibliotheken haben dieselben Werte und werden über die Zahl weitergereicht.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    public class DRAVOVIKTextBox : GaltaVan.DRAVOVIKTextBox
    {
        public new DezimalZeichenStates DezimalZeichen
        {
            get { return (DezimalZeichenStates)base.DezimalZeichen; }
            set { base.DezimalZeichen = (GaltaVan.DezimalZeichenStates)value; }
        }

        public new ValidationStates Validation
        {
            get { return (ValidationStates)base.Validation; }
            set { base.Validation = (GaltaVan.ValidationStates)value; }
        }
    }
}
