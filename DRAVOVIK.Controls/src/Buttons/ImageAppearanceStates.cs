using System.Drawing;


namespace DRAVOVIK.Controls.Buttons
{
    /// <summary>
    /// Verschiedene Enumuration einer DRAVOVIK.Steuerelemente.DRAVOVIKButton.
    /// </summary>
    public enum ImageAppearanceStates
    {

        /// <summary>
        /// Einfache Darstellung.
        /// </summary>
        einfach = 0,

        /// <summary>
        /// Stellt ein <see cref="Image"/>-Objekt mittes gekachelter eines <see cref="TextureBrush"/>-Objekt gekachelt dar.
        /// </summary>
        gekachelt = 1,

        /// <summary>
        /// Stellt ein <see cref="Image"/>-Objekt gestreckt dar.
        /// </summary>
        gestreckt = 2,

        /// <summary>
        /// Stellt das Bild passend zum Button angezeigt.
        /// </summary>
        passend = 3
    }
}
