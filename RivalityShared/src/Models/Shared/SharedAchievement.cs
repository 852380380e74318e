using System.Collections.Generic;

namespace Rivality.Shared.Models.Shared
{
  /// <summary>
  /// One entry per achievement; Tasks holds one element per level.
  /// </summary>
  public class SharedAchievement
  {
    public int Id;

    // Sort index for achievement lists
    public int SortIndex;
    // Contains a list of task objects for each level of the achievements
    public List<SharedAchievementTask> Tasks;
    // The text ID to use as title of the achievement
    public int TitleTextId;
    // Whether this achievements is temporariy disabled
    public bool IsDisabled;
  }
}
