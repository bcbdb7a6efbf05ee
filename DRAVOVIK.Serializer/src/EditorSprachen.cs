/*
 * Lists editor languages, numbered as the powers of two 1, 2 and 4.
 */
namespace DRAVOVIK.Serializer
{
    public enum EditorSprachen
    {
        CSharp = 1,
        CF_CSharp = 2,
        Java = 4,
    }
}
