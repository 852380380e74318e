/*
 * An interface that declares no members, so any class can implement it.
 */
namespace Rivality.Shared.Handlers
{
    public interface IGameBalanceHandler
    {
    }
}
