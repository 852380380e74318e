using System.Collections.Generic;

namespace Rivality.Shared.Models.Shared
{
  /// <summary>
  /// One level of an achievement; Rewards starts empty, never null.
  /// </summary>
  public class SharedAchievementTask
  {
    // The level of this achievement task
    public int Level;
    // The text id formula describing the achievement difficulty (e.g. Train {0} units - which is formatted corrrespondingly to Train 10/20/50/100/1000)
    public int DescriptionTextId;
    // A string formula used to check requirements
    public string Requirement;
    // A list of rewards granted when the requirement is met
    public List<ISharedReward> Rewards = new List<ISharedReward>();
  }
}
