/*
 * Implements the memberless modifier interface with a class that has no members.
 */
namespace Rivality.Shared.Handlers.Modifiers
{
    public class ModifierHandler : IModifierHandler
    {
    }
}
