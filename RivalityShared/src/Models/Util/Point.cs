/*
 * A mutable integer 2D point with value equality on X and Y and a truncated Euclidean distance.
 */
using System;

namespace Rivality.Shared.Models.Util
{
	public class Point
	{
		public int X;
		public int Y;

		public Point ()
		{
		}

		public Point (int x, int y)
		{
			X = x;
			Y = y;
		}

		public static bool IsEqual (Point a, Point b)
		{
			return (a.X == b.X && a.Y == b.Y);
		}

		public static long Distance (Point a, Point b)
		{
			var xs = a.X - b.X;
			var ys = a.Y - b.Y;
			// The square root is truncated, not rounded: (0,0) to (3,4) gives 5, but (0,0) to
			// (1,1) gives 1.
			return (long)Math.Sqrt ((xs * xs) + (ys * ys));
		}

		protected bool Equals (Point other)
		{
			return X == other.X && Y == other.Y;
		}

		public override bool Equals (object obj)
		{
			if (ReferenceEquals (null, obj))
				return false;
			if (ReferenceEquals (this, obj))
				return true;
			// The exact runtime types must match, so a Point never equals an instance of a
			// subclass.
			if (obj.GetType () != GetType ())
				return false;
			return Equals ((Point)obj);
		}

		public override int GetHashCode ()
		{
			unchecked {
				return (X * 397) ^ Y;
			}
		}

		public override string ToString ()
		{
			return (X + "," + Y);
		}
	}
}
