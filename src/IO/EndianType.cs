/*
 * Byte order for EndianReader and EndianWriter; BigEndian makes both of them reverse every
 * multibyte value.
 */
namespace core.IO
{
    public enum EndianType
    {
        BigEndian,
        LittleEndian
    };
}
