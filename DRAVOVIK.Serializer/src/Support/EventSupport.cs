using System;

namespace DRAVOVIK.Serializer.Support
{
	/// <summary>
	/// Support-Klasse um auf die Events zugreifen zu können
	/// Singleton
	/// </summary>
	public class EventSupport : BaseSupport
	{
		public static EventSupport Support
		{
			get { return eventSupport; }
		}

		private EventSupport() : base(ref TextFile, ref SchemaFile)
		{
		}

		public ISerializableEvent getEvent(string Name)
		{
			return (ISerializableEvent)getObject(Name, benoetigteTypen);
		}
		public bool isSerializableEvent(Type type)
		{
			return isTypeOf(type, benoetigteTypen);
		}

		// Die Instanz muss nach TextFile und SchemaFile initialisiert werden.
		private static string[] benoetigteTypen = { "DRAVOVIK.Serializer.ISerializableEvent" };
		private static string SchemaFile = "tfc.xsd";
		private static string TextFile = "evnt.tfc";
		private static EventSupport eventSupport = new EventSupport();
	}
}
