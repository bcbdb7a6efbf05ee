/*
 * A serializable component with a name, linked to a serializable event manager.
 */
namespace DRAVOVIK.Serializer
{
    public interface ISerializableComponent : ITSTESerializable
    {
        ISerializableEventManager EventManager { get; set; }
        string Name { get; set; }
    }
}
