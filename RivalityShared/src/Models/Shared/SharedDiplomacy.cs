/*
 * Records the diplomacy state between AllianceId and WithAllianceId, with Updated as a long time
 * value.
 */
using Rivality.Shared.Enums;

namespace Rivality.Shared.Models.Shared
{
    public class SharedDiplomacy
    {
        public int Id;

        public int AllianceId;
        public int WithAllianceId;

        public DiplomacyState State;

        public long Updated;
    }
}
