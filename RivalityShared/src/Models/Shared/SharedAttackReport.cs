/*
 * Describes one attack on a base: the target, its type and owner, the attack kind and id,
 * departure and arrival as long values, and its context.
 */
using Rivality.Shared.Enums;
using Rivality.Shared.Models.Shared.Attacks;

namespace Rivality.Shared.Models.Shared
{
    public class SharedAttackReport
    {
        public int Id;

        public int TargetBaseId;
        public BaseType TargetBaseType;
        public AttackType AttackType;
        public int AttackId;
        public long AttackDepartureTime;
        public long AttackArrivalTime;
        public int TargetBaseOwnerUserId;
        
        public AttackContext AttackContext;
    }
}
