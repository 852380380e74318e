/*
 * Five base kinds, numbered 0 to 4 in the order written.
 */
namespace Rivality.Shared.Enums
{
    public enum BaseType
    {
        FoodTile,
        MetalTile,
        OilTile,
        GoldTile,
        Meteorite
    }
}
