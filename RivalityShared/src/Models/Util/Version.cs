/*
 * A four-part version (major, minor, patch, build) with value equality and ordering, separate from
 * System.Version. It is built from integers, where omitted parts become 0, or from a dotted string
 * of one to four parts. CompareTo orders part by part from major to build, and the < and >
 * operators call it. The == and != operators use Equals after null checks, and ToString hides a
 * zero build part.
 */
using System;
using System.Linq;

namespace Rivality.Shared.Models.Util
{
    public class Version : IComparable
    {
        public int Major;
        public int Minor;
        public int Patch;
        public int Build;

        /// <summary>
        /// Returns a new all-zero instance on each read, so callers may change it freely.
        /// </summary>
        public static Version Empty { get { return new Version(); } }

        public Version()
        {
            
        }

        public Version(int major, int? minor = null, int? patch = null, int? build = null)
        {
            Major = major;
            Minor = minor ?? 0;
            Patch = patch ?? 0;
            Build = build ?? 0;

            // A null optional part does not compare as below 0, so only supplied negative parts
            // are rejected; a throw discards the object.
            if (major < 0)
              {
                throw new ArgumentOutOfRangeException("major", "Version parts cannot be negative.");
              }

              if (minor < 0)
              {
                throw new ArgumentOutOfRangeException("minor", "Version parts cannot be negative.");
              }

              if (patch < 0)
              {
                throw new ArgumentOutOfRangeException("patch", "Version parts cannot be negative.");
              }

              if (build < 0)
              {
                throw new ArgumentOutOfRangeException("build", "Version parts cannot be negative.");
              }
        }

        public Version(string versionString)
        {
            try
            {
                // Surrounding spaces are trimmed. For example, "1.2" sets Major 1 and Minor 2 and
                // leaves Patch and Build at 0.
                var args = versionString.Trim().Split('.');
                if (args.Count() > 4)
                    throw new ArgumentException("Version count should not be greater than three");

                switch(args.Count())
                {
                    case 1:
                        Major = int.Parse(args[0]);
                        break;
                    case 2:
                        Major = int.Parse(args[0]);
                        Minor = int.Parse(args[1]);
                        break;
                    case 3:
                        Major = int.Parse(args[0]);
                        Minor = int.Parse(args[1]);
                        Patch = int.Parse(args[2]);
                        break;
                    case 4:
                        Major = int.Parse(args[0]);
                        Minor = int.Parse(args[1]);
                        Patch = int.Parse(args[2]);
                        Build = int.Parse(args[3]);
                        break;
                }
            }
            catch(Exception)
            {
                // Every failure, whether null input, an empty or non-numeric part, or more than
                // four parts, becomes this ArgumentException, and the original exception is not
                // kept.
                throw new ArgumentException("Failed to parse version: '" + versionString + "'");
            }
        }

        public override bool Equals(object other)
        {
            var otherVersion = other as Version;
            if (otherVersion == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Major == otherVersion.Major &&
                   Minor == otherVersion.Minor &&
                   Patch == otherVersion.Patch &&
                   Build == otherVersion.Build;
        }

        public int CompareTo(object obj)
        {
            var other = obj as Version;
            if (other == null)
            {
                // A null or non-Version argument throws rather than ordering. So < and > throw
                // when b is null, and throw NullReferenceException when a is null.
                throw new ArgumentException("obj");
            }

            if (Major != other.Major)
            {
                // The first differing part decides, compared numerically: 1.10.0 is greater than
                // 1.9.5 because 10 > 9.
                return (Major > other.Major) ? 1 : -1;
            }

            if (Minor != other.Minor)
            {
                return (Minor > other.Minor) ? 1 : -1;
            }

            if (Patch != other.Patch)
            {
                return (Patch > other.Patch) ? 1 : -1;
            }

            if (Build != other.Build)
            {
                return (Build > other.Build) ? 1 : -1;
            }

            return 0;
        }

        public override int GetHashCode()
        {
            // XORs the four parts, so equal versions get equal hashes, though 1.2 and 2.1 collide.
            return Major.GetHashCode() ^ Minor.GetHashCode() ^ Patch.GetHashCode() ^ Build.GetHashCode();
        }

        public static bool operator ==(Version a, Version b)
        {
            // Two nulls are equal, and a null left side against a non-null value is unequal.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (ReferenceEquals(a, null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(Version a, Version b)
        {
            return !(a == b);
        }

        public static bool operator <(Version a, Version b)
        {
            return a.CompareTo(b) < 0;
        }

        public static bool operator >(Version a, Version b)
        {
            return a.CompareTo(b) > 0;
        }

        public override string ToString()
        {
            var buildPart = (Build > 0)
                      ? "." + Build
                      : "";

            return $"{Major}.{Minor}.{Patch}{buildPart}";
        }

        public string ToShortString()
        {
            return $"{Major}.{Minor}.{Patch}";
        }
    }
}
