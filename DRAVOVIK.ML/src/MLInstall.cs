using System;

namespace DRAVOVIK.ML
{
    /// <summary>
    /// Verwaltungsklasse der SetupTasks.
    /// </summary>
    public class MLInstall
    {
        /// <summary>
        /// Definiert den Bereichsnamen für Systemeinträge.
        /// </summary>
        public const String BEREICH = "_MLInstall";
        /// <summary>
        /// Definiert die ID für den HKey.
        /// </summary>
        public const String HKEY = "_HKey";
        /// <summary>
        /// Definiert die ID für den Key.
        /// </summary>
        public const String KEY = "_Key";
        /// <summary>
        /// Definiert die ID für den Value.
        /// </summary>
        public const String VAL = "_Val";

        /// <summary>
        /// Ceonstructor.
        /// </summary>
        public MLInstall( )
        {
        }
    }
}
