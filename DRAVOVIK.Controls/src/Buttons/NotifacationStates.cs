namespace DRAVOVIK.Controls.Buttons
{

    /// <summary>
    /// Verschiedene Enumuration einer DRAVOVIK.Steuerelemente.DRAVOVIKButton.
    /// </summary>
    public enum NotifacationStates
    {

        /// <summary>
        /// Der Buttons wird angedrückt.
        /// </summary>
        down = 0x28,

        /// <summary>
        /// Der Maus schwebt über dem Buttons.
        /// </summary>
        hover = 20,
        /// <summary>
        /// Normale Darstellung.
        /// </summary>
        normal = 0
    }
}
