/*
 * A serializable event identified by a settable event name.
 */
namespace DRAVOVIK.Serializer
{
    public interface ISerializableEvent : ITSTESerializable 
    {
        string EventName { get; set; }
    }
}
