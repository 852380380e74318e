/*
 * An enum with no members; values come only from default or casts.
 */
namespace Rivality.Shared.Handlers.Modifiers.Models
{
    public enum ModifierType
    {
    }
}
