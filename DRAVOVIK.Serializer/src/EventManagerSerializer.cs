using System.Windows.Forms;
using System.Xml;

using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Serializer
{
	/// <summary>
	/// Serializieren des Eventmanagers.
	/// </summary>
	public class EventManagerSerializer: Serializer
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="Parent">Das Nodeelement dem die Context untergeordnet wird</param>
		/// <param name="Eventmanger">Der zu Serializierende EventMaanger</param>
		public EventManagerSerializer(XmlNode Parent, ISerializableEventManager Eventmanger) :
			base( Parent,"Events",(ITSTESerializable)Eventmanger)
		{
		}

		/// <summary>
		/// Fügt ein Event einem Context (Node) hinzu
		/// </summary>
		/// <param name="Name">Der Name des Events</param>
		/// <param name="Event">Das zu Serializierende Event</param>
		/// <returns>False im Fehlerfall</returns>
		public bool addEvent(string Name, ISerializableEvent Event)
		{
			bool Rueckgabe = true;
			EventSerializer EvntS = null;
			try
			{
				// The constructor adds the event node under this node before Serialize runs, so a
				// failure would otherwise leave a partial node behind.
				EvntS = new EventSerializer( this.nodElement,Event);
				Event.Serialize(EvntS);
			}
			catch
			{
				// When Serialize fails, the partly written event node is removed so the output
				// holds only complete events.
				if( EvntS != null && EvntS.nodEvent != null)
				{
					this.nodElement.RemoveChild(EvntS.nodEvent);
				}
				Rueckgabe = false;
			}
			return Rueckgabe;
		}
	}
}
