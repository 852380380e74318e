/*
 * A width and height in tiles; Bounds(int, int, TileSize) turns it into inclusive corners spanning
 * exactly X by Y tiles.
 */
namespace Rivality.Shared.Models.Util
{
    public class TileSize
    {
        public int X;
        public int Y;

        public TileSize()
        {
            
        }

        public TileSize(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override string ToString()
        {
            return X + ", " + Y;
        }
    }
}
