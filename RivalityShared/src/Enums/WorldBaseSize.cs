namespace Rivality.Shared.Enums
{
    /// <summary>
    /// The number is a base's half-size in tiles.
    /// </summary>
    public enum WorldBaseSize
    {
        Huge = 10
    }
}
