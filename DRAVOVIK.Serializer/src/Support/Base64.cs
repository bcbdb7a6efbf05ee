using System;
using System.Text;

namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Base64-Kodierung; Text wird in beiden Richtungen als UTF-8 umgesetzt.
	/// </summary>
	public sealed class Base64
	{
		private Base64() {}

		public static string encode(string Text)
		{
			return Convert.ToBase64String(StringToByteArray(Text));
		}
		public static string decode(string Text)
		{
			return ByteArrayToString(Convert.FromBase64String(Text));
		}
		/// <summary>
		/// Liefert die ASCII-Bytes des Base64-Textes
		/// </summary>
		public static byte[] encode(byte[] Daten)
		{
			return Encoding.ASCII.GetBytes(Convert.ToBase64String(Daten));
		}
		public static byte[] decode(byte[] Daten)
		{
			return Convert.FromBase64String(Encoding.ASCII.GetString(Daten));
		}
		public static byte[] StringToByteArray(string Text)
		{
			return Encoding.UTF8.GetBytes(Text);
		}
		public static string ByteArrayToString(byte[] Daten)
		{
			return Encoding.UTF8.GetString(Daten);
		}
	}
}
