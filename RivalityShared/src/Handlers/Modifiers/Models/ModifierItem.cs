/*
 * A class with no fields or methods beyond those of object.
 */
namespace Rivality.Shared.Handlers.Modifiers.Models
{
    public class ModifierItem
    {
    }
}
