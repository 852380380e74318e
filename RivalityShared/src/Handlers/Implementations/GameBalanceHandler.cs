/*
 * Implements the memberless balance interface with a class that has no members.
 */
namespace Rivality.Shared.Handlers.Implementations
{
    public class GameBalanceHandler : IGameBalanceHandler
    {
    }
}
