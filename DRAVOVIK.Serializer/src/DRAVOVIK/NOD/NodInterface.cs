namespace DRAVOVIK.NOD
{
	/// <summary>
	/// Rückmeldung des Editors
	/// </summary>
	public class if_Editor
	{
		/// <summary>
		/// Name des Moduls
		/// </summary>
		public static string ModulName
		{
			// The getter always returns an empty string, and the setter discards any value it is
			// given.
			get { return ""; }
			set { ; }
		}
	}

	/// <summary>
	/// Beschreibung einines NOD-Objekten
	/// </summary>
	public class DatenNachrichtTyp
	{
		/// <summary>
		/// liefert alle verwendeten Nachrichtenobjekte zurueck
		/// </summary>
		public if_NachrichtenObjekt[] getNachrichtenObjekte()
		{
			// This always returns null, so callers have to check for null before using the result.
			return null;
		}
	} // DatenNachrichtTyp
} // DRAVOVIK.NOD
