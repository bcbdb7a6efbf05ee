namespace DRAVOVIK.Controls.Buttons
{

    /// <summary>
    /// Verschiedene Enumuration einer DRAVOVIK.Steuerelemente.DRAVOVIKButton.
    /// </summary>
    public enum PrimärElementStates
    {

        /// <summary>
        /// Lege einen Text als Primärelement.
        /// </summary>
        Text = 0,

        /// <summary>
        /// Lege einen Image als Primärelement
        /// </summary>
        Image = 1,
    }
}
