namespace DRAVOVIK.Controls.Buttons
{

    /// <summary>
    /// Verschiedene Enumuration einer DRAVOVIK.Steuerelemente.DRAVOVIKButton.
    /// </summary>
    public enum BorderStates
    {

        /// <summary>
        /// Falsche Rückgabewert.
        /// </summary>
        keinen = 0,

        /// <summary>
        /// Einfache Darstellung.
        /// </summary>
        einfach = 1,

        /// <summary>
        /// Darstellung des Buttons (verlertet)
        /// </summary>
        vertieft = 2,

        /// <summary>
        /// Darstellung des Buttons (erhaben)
        /// </summary>
        erhaben = 3,

        /// <summary>
        /// Darstellung des Buttons (abgesenkt)
        /// </summary>
        abgesenkt = 4,

        /// <summary>
        /// Darstellung des Buttons (angehoben)
        /// </summary>
        angehoben = 5
    }
}
