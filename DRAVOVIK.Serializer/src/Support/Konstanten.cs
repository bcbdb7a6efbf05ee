using System.Globalization;

namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Konstanten des Serialisierers
	/// </summary>
	public sealed class Konstanten
	{
		private Konstanten() {}

		/// <summary>
		/// Kulturunabhängiges Zahlenformat ('.' als Dezimaltrenner)
		/// </summary>
		public static NumberFormatInfo NumberFormatInfo
		{
			get { return CultureInfo.InvariantCulture.NumberFormat; }
		}
	}
}
