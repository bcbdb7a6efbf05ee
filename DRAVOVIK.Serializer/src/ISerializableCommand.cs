/*
 * A serializable object that also carries a settable command identifier.
 */
namespace DRAVOVIK.Serializer
{
    public interface ISerializableCommand : ITSTESerializable
    {
        string CommandID { get; set; }
    }
}
