/*
 * Objects name their class and read or write themselves through Deserializer and Serializer, each
 * returning success; the delegate announces a created object with its kind.
 */
namespace DRAVOVIK.Serializer
{
    public interface ITSTESerializable
    {
        string ClassName{ get; }

        bool Deserialize(Deserializer Data);

        bool Serialize(Serializer Data);
    }

    public delegate void ITSTESerializableCreatedHandler(object Src, ITSTESerializable DRAVOVIKSerializable, Support.ObjektTypen ObjektTyp);
}
