/*
 * Describes one unit a building can produce: its costs, build time and unlock level.
 */
using Rivality.Shared.Enums;

namespace Rivality.Shared.Models.Shared
{
  public class SharedBuildingProductionUnit
  {
    public GameObjectId GameObjectId;
    public SharedResource[] Costs;
    public int BuildTime;
    public int UnlockAtLevel;
  }
}
