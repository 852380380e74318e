/*
 * An axis-aligned integer rectangle whose Min and Max corners are both inclusive, so a single tile
 * has equal corners and a Size of 1 by 1. Constructors build it from two corners, a center and
 * radius, a corner plus TileSize, or an "x,y" string. AddTiles grows it by changing the corner
 * objects in place.
 */
namespace Rivality.Shared.Models.Util
{
    public class Bounds
    {
        public Point Min;
        public Point Max;

        public Point Center
        {
            get
            {
                // Subtracts half the span from Max and truncates toward zero. Min 0 and Max 3 give
                // 1, while Min -3 and Max 0 give -1.
                return new Point
                {
                    X = (int)(Max.X - ((Max.X - Min.X) * 0.5f)),
                    Y = (int)(Max.Y - ((Max.Y - Min.Y) * 0.5f))
                };
            }
        }

        public Point Size
        {
            get
            {
                return new Point
                {
                    X = (Max.X - Min.X) + 1,
                    Y = (Max.Y - Min.Y) + 1
                };
            }
        }

        public Bounds()
        {
            Min = new Point();
            Max = new Point();
        }

        /// <summary>
        /// Keeps the given Point references without copying them, so later changes to those points,
        /// including through AddTiles, affect both owners.
        /// </summary>
        public Bounds(Point min, Point max)
        {
            Min = min;
            Max = max;
        }

        public Bounds(int x, int y, int radius)
        {
            Min = new Point
            {
                X = x - radius,
                Y = y - radius
            };
            Max = new Point
            {
                X = x + radius,
                Y = y + radius
            };
        }

        public Bounds(int x, int y, TileSize tileSize)
        {
            // Covers exactly tileSize tiles starting at (x, y); a 3 by 2 size at 10,10 gives Max
            // 12,11.
            Min = new Point
            {
                X = x,
                Y = y
            };
            Max = new Point()
            {
                X = x + tileSize.X - 1,
                Y = y + tileSize.Y - 1
            };
        }

        public Bounds(string location)
        {
            // Expects "x,y". A bad number throws FormatException, and a string without a comma
            // throws IndexOutOfRangeException.
            string[] args = location.Split(',');
            Min = new Point()
            {
                X = int.Parse(args[0]),
                Y = int.Parse(args[1])
            };
            Max = new Point()
            {
                X = Min.X,
                Y = Min.Y
            };
        }

        public Bounds(string location, int radius)
        {
            string[] args = location.Split(',');
            var x = int.Parse(args[0]);
            var y = int.Parse(args[1]);
            Min = new Point
            {
                X = x - radius,
                Y = y - radius
            };
            Max = new Point
            {
                X = x + radius,
                Y = y + radius
            };
        }

        public Bounds(Point point, int radius)
        {
            Min = new Point
            {
                X = point.X - radius,
                Y = point.Y - radius
            };
            Max = new Point
            {
                X = point.X + radius,
                Y = point.Y + radius
            };
        }

        public bool Intersects(Bounds other)
        {
            // Edges are inclusive, so bounds that only touch along a border count as intersecting.
            return other.Max.X >= Min.X &&
                   other.Min.X <= Max.X &&
                   other.Max.Y >= Min.Y &&
                   other.Min.Y <= Max.Y;
        }

        public bool Contains(Bounds other)
        {
            return other.Min.X >= Min.X &&
                other.Max.X <= Max.X &&
                other.Min.Y >= Min.Y &&
                other.Max.Y <= Max.Y;
        }

        public void AddTiles(int num)
        {
            Min.X = Min.X - num;
            Min.Y = Min.Y - num;
            Max.X = Max.X + num;
            Max.Y = Max.Y + num;
        }

        public Bounds Clone()
        {
            // Builds new Points, so the clone can be changed without affecting the original.
            return new Bounds(new Point(Min.X, Min.Y), new Point(Max.X, Max.Y));
        }

        public override string ToString()
        {
            return string.Format("Min: {0}, Max: {1}, Size: {2}, Center: {3}", Min, Max, Size, Center);
        }
    }
}
