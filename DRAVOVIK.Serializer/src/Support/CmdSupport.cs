using System;

namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Support-Klasse um auf die Commands zugreifen zu können
	/// Singleton
	/// </summary>
	public class CmdSupport : BaseSupport
	{
		public static CmdSupport Support
		{
			get { return cmdSupport; }
		}

		private CmdSupport() : base(ref TextFile, ref SchemaFile)
		{
		}

		public ISerializableCommand getCommand(string Name)
		{
			return (ISerializableCommand)getObject(Name, benoetigteTypen);
		}
		public bool isSerializableCmd(Type type)
		{
			return isTypeOf(type, benoetigteTypen);
		}

		// Die Instanz muss nach TextFile und SchemaFile initialisiert werden.
		private static string[] benoetigteTypen = { "DRAVOVIK.Serializer.ISerializableCommand" };
		private static string SchemaFile = "tfc.xsd";
		private static string TextFile = "cmd.tfc";
		private static CmdSupport cmdSupport = new CmdSupport();
	}
}
