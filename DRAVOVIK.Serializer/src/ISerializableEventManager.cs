/*
 * A serializable event manager that holds a reference to a serializable component.
 */
namespace DRAVOVIK.Serializer
{
    public interface ISerializableEventManager : ITSTESerializable
    {
        ISerializableComponent Komponente { get; set; }
    }
}
