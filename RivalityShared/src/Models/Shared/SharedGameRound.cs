/*
 * One round of a game world. Its location geometry is derived from WorldRadius and
 * GameSettings.SpaceBetweenBaseCenters.
 */
using Rivality.Shared.Models.Util;

namespace Rivality.Shared.Models.Shared
{
    public class SharedGameRound
    {
        public string GameWorldId;

        public int Id;
        public long StartDate;

        public int Num;
        public int WorldRadius;
        public string Toplist;

        public long? EndDate;

        public Bounds ValidBaseLocationBounds
        {
            get
            {
                // The world square shrunk by one center spacing on each side. For example, radius
                // 1000 and spacing 112 give -888 to 888 on both axes.
                return new Bounds()
                {
                    Min = new Point(-WorldRadius + GameSettings.SpaceBetweenBaseCenters, -WorldRadius + GameSettings.SpaceBetweenBaseCenters),
                    Max = new Point(WorldRadius - GameSettings.SpaceBetweenBaseCenters, WorldRadius - GameSettings.SpaceBetweenBaseCenters)
                };
            }
        }

        public int NumberOfPossibleBaseLocations
        {
            // The integer division happens before squaring: 2000 / 112 = 17, giving 289 locations.
            get { return (int)(System.Math.Pow((WorldRadius * 2) / GameSettings.SpaceBetweenBaseCenters, 2)); }
        }
    }
}
