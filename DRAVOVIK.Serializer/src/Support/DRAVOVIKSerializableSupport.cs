namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Support-Klasse um auf die serialisierbaren Objekte zugreifen zu können
	/// Singleton
	/// </summary>
	public class DRAVOVIKSerializableSupport : BaseSupport
	{
		public static DRAVOVIKSerializableSupport Support
		{
			get { return serializableSupport; }
		}

		private DRAVOVIKSerializableSupport() : base(ref TextFile, ref SchemaFile)
		{
		}

		public ITSTESerializable getDRAVOVIKSerializable(string Name)
		{
			return (ITSTESerializable)getObject(Name, benoetigteTypen);
		}

		// Die Instanz muss nach TextFile und SchemaFile initialisiert werden.
		private static string[] benoetigteTypen = { "DRAVOVIK.Serializer.ITSTESerializable" };
		private static string SchemaFile = "tfc.xsd";
		private static string TextFile = "serial.tfc";
		private static DRAVOVIKSerializableSupport serializableSupport = new DRAVOVIKSerializableSupport();
	}
}
