/*
 * Three ids: Soldier 0, Mansion 1 and Barracks 2.
 */
namespace Rivality.Shared.Enums
{
    public enum GameObjectId
    {
        Soldier,
        Mansion,
        Barracks
    }
}
