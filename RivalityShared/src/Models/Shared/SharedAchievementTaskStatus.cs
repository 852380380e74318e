/*
 * Carries one achievement level's progress. IsCompleted is true only when CompletionPercentage
 * equals exactly 1, so 0.999f still counts as incomplete.
 */
namespace Rivality.Shared.Models.Shared
{
  public class SharedAchievementTaskStatus
  {
    public int AchievementId;
    public int Level;
    public bool IsRewardClaimed;
    public float CompletionPercentage;
    public string CurrentValue;

    public bool IsCompleted
    {
      get { return CompletionPercentage == 1; }
    }

    public override string ToString ()
    {
      return string.Format ("AchievementId: {0}, Level: {1}, IsCompleted: {2}",
        AchievementId, Level, IsCompleted);
    }
  }
}
