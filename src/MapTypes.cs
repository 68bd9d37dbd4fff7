/*
 * Five map kinds, numbered 0 to 4 in declaration order.
 */
namespace core
{
    public enum MapTypes
    {
        Internal,
        MainMenu,
        SPShared,
        MPShared,
        Bitmaps
    };
}
