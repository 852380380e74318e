/*
 * Helpers for hashing, rounding and generating deterministic Guids.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Rivality.Shared
{
    public static class SharedUtil
    {
        public static string ToSha256(string value)
        {
            var sb = new StringBuilder();

            using (var hash = SHA256.Create())
            {
                var enc = Encoding.UTF8;
                var result = hash.ComputeHash(enc.GetBytes(value));

                foreach (var b in result)
                {
                    // Writes two lowercase hex digits per byte, so the result is always 64
                    // characters long.
                    sb.Append(b.ToString("x2"));
                }
            }

            return sb.ToString();
        }

        public static string HashUnique(string unique)
        {
            return ToSha256 (unique + GameSettings.HashKey);
        }

        public static double RoundToValue(double number, double to)
        {
            // Math.Round rounds halves to even. So (7, 5) gives 1.4, rounded to 1, which is 5;
            // (12.5, 5) gives 2.5, rounded to 2, which is 10.
            return Math.Round(number/to)*to;
        }

        public static Guid GenerateSeededGuid(int seed)
        {
            // The same seed gives the same Guid under a given Random implementation; the bytes are
            // used as drawn, with no version bits set.
            var random = new Random(seed);
            var guidBytes = new byte[16];
            random.NextBytes(guidBytes);
            return new Guid(guidBytes);
        }
    }
}
