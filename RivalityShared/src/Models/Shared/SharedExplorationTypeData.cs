/*
 * Plain data for one exploration kind. It holds the civilians needed, whether only civilians are
 * rewarded, and arrays of the currencies and grades allowed.
 */
using Rivality.Shared.Enums;

namespace Rivality.Shared.Models.Shared
{
    /// <summary>
    /// Title and Description are text ids.
    /// </summary>
    public class SharedExplorationTypeData
    {
        public int Title;
        public int Description;
        public int RequiredCivilians;
        public bool IsCivilianRewardOnly;
        public Currency[] PossibleRewardCurrencies;
        public ExplorationGrade[] PossibleExplorationGrades;
    }
}
