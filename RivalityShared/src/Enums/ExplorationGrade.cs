/*
 * Three grades, numbered 0 to 2 from Common to Epic.
 */
namespace Rivality.Shared.Enums
{
    public enum ExplorationGrade
    {
        Common,
        Rare,
        Epic
    }
}
