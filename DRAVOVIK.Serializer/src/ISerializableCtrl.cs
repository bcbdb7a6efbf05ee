namespace DRAVOVIK.Serializer
{
    /// <summary>
    /// A serializable control; adds nothing to ISerializableComponent.
    /// </summary>
    public interface ISerializableCtrl : ISerializableComponent
    {
    }
}
