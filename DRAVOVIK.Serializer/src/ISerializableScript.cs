/*
 * A serializable command that also carries a script name.
 */
namespace DRAVOVIK.Serializer
{
    public interface ISerializableScript : ISerializableCommand
    {
        string ScriptName { get; set; }
    }
}
