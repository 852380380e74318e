/*
 * Holds the integer Id that client-side bases such as ClientPlayerBase inherit.
 */
namespace Assets.Script.Game.Entities
{
    public class ClientBase
    {
        public int Id;
    }
}
