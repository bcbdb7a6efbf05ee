namespace DRAVOVIK.Controls.Texte
{

    /// <summary>
    /// Eine Auflistung aller Dezimalzeichen die von der DRAVOVIK.Controls.Texte.DRAVOVIKBox gebildet werden können.
    /// </summary>
    public enum DezimalZeichenStates : int
    {

        /// <summary>
        /// Komma als Trenner, entspricht ',' .
        /// </summary>
        Komma = 0x2c,

        /// <summary>
        /// Punkt als Trenner, entspricht '.' .
        /// </summary>
        Punkt = 0x2e
    }
}
