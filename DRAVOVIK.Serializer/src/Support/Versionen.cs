/*
 * Enumerates page format versions 1 to 3, and object kinds with codes 0 to 0xA plus none at 0xFF;
 * an ObjektTypen value travels with the created-object callback.
 */
namespace DRAVOVIK.Serializer.Support
{
    public enum Versionen
    {
        Seite_V1 = 1,
        Seite_V2 = 2,
        Seite_V3 = 3
    }

    public enum ObjektTypen
    {
        DRAVOVIKSerializable = 0x0,
        Command = 0x1,
        Control = 0x2,
        Event = 0x3,
        EventManager = 0x4,
        Menu = 0x5,
        MenuItem = 0x6,
        Page = 0x7,
        Script = 0x8,
        NOD = 0x9,
        Component = 0xA,
        none = 0xFF
    }
}
