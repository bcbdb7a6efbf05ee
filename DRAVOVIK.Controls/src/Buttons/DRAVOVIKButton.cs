namespace DRAVOVIK.Controls.Buttons
{
    /// <summary>
    /// Der GaltaVan.DRAVOVIKButton unter dem Namen der Controls-Bibliothek; die Enums beider
    /// Bibliotheken haben dieselben Werte und werden über die Zahl weitergereicht.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class DRAVOVIKButton : GaltaVan.DRAVOVIKButton
    {
        public new BorderStates BorderStyle
        {
            get { return (BorderStates)base.BorderStyle; }
            set { base.BorderStyle = (GaltaVan.BorderStates)value; }
        }

        public new ImageAppearanceStates ImageAppearance
        {
            get { return (ImageAppearanceStates)base.ImageAppearance; }
            set { base.ImageAppearance = (GaltaVan.ImageAppearanceStates)value; }
        }

        public new PrimärElementStates PrimärElement
        {
            get { return (PrimärElementStates)base.PrimärElement; }
            set { base.PrimärElement = (GaltaVan.PrimärElementStates)value; }
        }
    }
}
