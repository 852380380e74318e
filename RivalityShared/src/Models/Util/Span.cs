/*
 * A float range with inclusive ends, with a random integer draw and a constructor that spreads 25%
 * either side of a center.
 */
using System;

namespace Rivality.Shared.Models.Util
{
    public class Span
    {
        private static readonly Random Rnd = new Random();

        public float From;
        public float To;

        /// <summary>
        /// Random's instance methods are not meant for concurrent calls, hence the lock. For
        /// example, From 0.9 and To 2.7 call Next(0, 3), giving 0, 1 or 2.
        /// </summary>
        public float RandomPointWithin
        {
            get
            {
                // One generator for all spans. Both bounds are truncated to int, and To is inclusive.
                lock (Rnd)
                    return Rnd.Next((int)From, (int)To + 1);
            }
        }

        public Span()
        {
        }

        public Span(float from, float to)
        {
            From = from;
            To = to;
        }

        public Span(float centerValue)
        {
            // Spreads 25% either side of the center value, so 100 gives 75 to 125.
            float spanVal = (centerValue*0.25f);
            From = (centerValue - spanVal);
            To = (centerValue + spanVal);
        }

        /// <summary>
        /// Both ends are inclusive.
        /// </summary>
        public static bool IsWithin(float value, Span span)
        {
            return value >= span.From && value <= span.To;
        }

        public override string ToString()
        {
            return From + " to " + To;
        }
    }
}
