/*
 * Pairs a currency with an amount; Achievements builds currency rewards from it.
 */
using Rivality.Shared.Enums;

namespace Rivality.Shared.Models.Shared
{
    public class SharedResource
    {
        public Currency Currency;
        public int Amount;
    }
}
