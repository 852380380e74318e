/*
 * A class with no members of its own beyond object's.
 */
namespace Rivality.Shared.Models.Shared.Attacks
{
    public class AttackContext
    {
    }
}
