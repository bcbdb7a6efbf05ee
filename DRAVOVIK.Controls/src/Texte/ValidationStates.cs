namespace DRAVOVIK.Controls.Texte
{
    /// <summary>
    /// Eine Auflistung aller Validationsmöglichkeiten eines DRAVOVIK.Steuerelement.DRAVOVIKTexte.Eingaben.DRAVOVIKBox.
    /// </summary>
    public enum ValidationStates : int
    {

        /// <summary>
        /// Validiert die Eingabe auf freien überprüfung.
        /// </summary>
        Text = 0x0,

        /// <summary>
        /// Validiert die Eingabe auf nur ganze Zahlen.
        /// </summary>
        Integer = 0x1,

        /// <summary>
        /// Validiert die Eingabe auf positive und negative Eingabezahalen.
        /// </summary>
        Zahl = 0x9,

        /// <summary>
        /// Validiert die Eingabe auf negative Eingabezahlen.
        /// </summary>
        Integer_negativ = 0x7,

        /// <summary>
        /// Validiert die Eingabe auf positive Eingabezahlen.
        /// </summary>
        Integer_positiv = 0x3,

        /// <summary>
        /// Validiert die Eingabe auf positive und negative Eingabezahlen mit Dezimal.
        /// </summary>
        Zahl_negativ = 0xf,

        /// <summary>
        /// Validiert die Eingabe auf positive Eingabezahlen mit Dezimal.
        /// </summary>
        Zahl_positiv = 0xb
    }
}
