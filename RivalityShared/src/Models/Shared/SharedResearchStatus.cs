/*
 * One user's progress on a research skill: points reached, research timing, and whether research
 * is running.
 */
namespace Rivality.Shared.Models.Shared
{
    public class SharedResearchStatus
    {
        public int Id;
        public int UserId;
        public long ResearchCenterId;
        public int ResearchSkillId;
        public int Points;
        public long StartTime;
        public long AvailableFrom;
        public bool IsResearching;
    }
}
