/*
 * Implements the memberless logger interface with a class that has no members.
 */
namespace Rivality.Shared.Handlers.Implementations
{
    public class MockedSharedLogger : ISharedLogger
    {
    }
}
