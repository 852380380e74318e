/*
 * Unit tests for the shared model and utility types: version parsing and ordering, inclusive tile
 * bounds, spans, hashing and rounding helpers, base-location geometry, event endpoints, the
 * per-type service locator and assembly metadata. The assembly attribute makes xUnit run every
 * test in sequence, so static state such as the service locator, the analytics event list and the
 * scene singletons is never used by two tests at once.
 */
using System;
using System.Linq;
using Rivality.Shared;
using Rivality.Shared.Enums;
using Rivality.Shared.Models.Shared;
using Rivality.Shared.Models.Util;
using Rivality.Shared.Services;
using Xunit;
using Version = Rivality.Shared.Models.Util.Version;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SharedTests
{
    [Fact]
    public void VersionParsesComparesAndFormats()
    {
        // A two-part string fills build and revision with zero, so "3.2" equals 3.2.0.0.
        var v = new Version("3.2");
        Assert.Equal(new Version(3, 2, 0, 0), v);
        Assert.True(new Version("3.1.9") < GameSettings.LatestApiVersion);
        // Surrounding spaces are accepted. Together with the line above, this pins the latest API
        // version above 3.1.9 and below 3.2.0.1.
        Assert.True(new Version(" 3.2.0.1 ") > GameSettings.LatestApiVersion);
        Assert.Equal("3.2.0.1", new Version("3.2.0.1").ToString());
        // ToString keeps all four parts, while ToShortString drops the fourth.
        Assert.Equal("3.2.0", new Version("3.2.0.1").ToShortString());
        // A non-numeric part or more than four parts gives ArgumentException, a negative component
        // gives ArgumentOutOfRangeException, and comparing with null throws instead of ordering
        // null first.
        Assert.Throws<ArgumentException>(() => new Version("3.x"));
        Assert.Throws<ArgumentException>(() => new Version("1.2.3.4.5"));
        Assert.Throws<ArgumentOutOfRangeException>(() => new Version(1, -1));
        Assert.Throws<ArgumentException>(() => v.CompareTo(null));
    }

    [Fact]
    public void BoundsAndPointsMeasureInclusiveTiles()
    {
        // Bounds include both ends, so Min 0,0 to Max 3,3 covers 4 by 4 tiles, and Center rounds
        // down to 1,1.
        var b = new Bounds(new Point(0, 0), new Point(3, 3));
        Assert.Equal(new Point(4, 4), b.Size);
        Assert.Equal(new Point(1, 1), b.Center);
        Assert.True(b.Intersects(new Bounds(3, 3, 1)));
        Assert.False(b.Intersects(new Bounds("5,5")));
        Assert.True(b.Contains(new Bounds(1, 1, new TileSize(2, 3))));
        Assert.False(b.Contains(new Bounds(1, 1, new TileSize(2, 4))));
        Assert.Equal(new Point(7, 8), new Bounds("7,8,9").Min);
        Assert.Equal(new Point(9, 10), new Bounds("7,8", 2).Max);
        // A point with a count of 2 moves Min two tiles lower on both axes, so 0,2 becomes -2,0.
        Assert.Equal(new Point(-2, 0), new Bounds(new Point(0, 2), 2).Min);
        // AddTiles grows every side by the count: 2 moves Min from 0,0 to -2,-2 and Max from 3,3
        // to 5,5.
        b.AddTiles(2);
        Assert.Equal(new Point(-2, -2), b.Min);
        Assert.Equal(new Point(5, 5), b.Max);
        Assert.Equal(5, Point.Distance(new Point(0, 0), new Point(3, 4)));
        // A string with a single number runs past its parts and throws IndexOutOfRangeException. A
        // non-numeric part throws FormatException.
        Assert.Throws<IndexOutOfRangeException>(() => new Bounds("7"));
        Assert.Throws<FormatException>(() => new Bounds("a,1"));
    }

    [Fact]
    public void SpanCoversAQuarterEitherSide()
    {
        // A single value gives a span reaching 25 percent either side: 100 gives 75 to 125.
        // IsWithin includes the upper end, so 125 is in and 126 is out.
        var span = new Span(100);
        Assert.Equal(75, span.From);
        Assert.Equal(125, span.To);
        Assert.True(Span.IsWithin(125, span));
        Assert.False(Span.IsWithin(126, span));
        Assert.InRange(new Span(2, 4).RandomPointWithin, 2, 4);
        var wide = new Span(0, 1000000);
        // Twenty draws over a million-wide span must give more than 15 distinct values, a loose
        // check that the draws vary.
        Assert.True(Enumerable.Range(0, 20).Select(_ => wide.RandomPointWithin).Distinct().Count() > 15);
    }

    [Fact]
    public void SharedUtilHashesRoundsAndSeeds()
    {
        Assert.Equal("2cf24dba5fb0a30e26e83b2ac5b9e29e1b161e5c1fa7425e73043362938b9824", SharedUtil.ToSha256("hello"));
        // HashUnique of a string equals the SHA-256 of that string with "0" appended.
        Assert.Equal(SharedUtil.ToSha256("abc0"), SharedUtil.HashUnique("abc"));
        // RoundToValue lands on a multiple of the step: 17 gives 15, and 12.5 gives 10, not 15.
        Assert.Equal(15, SharedUtil.RoundToValue(17, 5));
        Assert.Equal(10, SharedUtil.RoundToValue(12.5, 5));
        // The seeded GUID is the same for the same seed and differs between seeds 7 and 8.
        Assert.Equal(SharedUtil.GenerateSeededGuid(7), SharedUtil.GenerateSeededGuid(7));
        Assert.NotEqual(SharedUtil.GenerateSeededGuid(7), SharedUtil.GenerateSeededGuid(8));
    }

    [Fact]
    public void BaseLocationsFollowTheSpaceBetweenBaseCenters()
    {
        // Center spacing is twice the Huge base size plus the gap. With radius 1000, valid
        // locations are inset by that spacing from each edge, and the count is (2000 / spacing)
        // squared using integer division.
        Assert.Equal((int) WorldBaseSize.Huge * 2 + GameSettings.SpaceBetweenBases, GameSettings.SpaceBetweenBaseCenters);
        var round = new SharedGameRound { WorldRadius = 1000 };
        var space = GameSettings.SpaceBetweenBaseCenters;
        Assert.Equal(new Point(-1000 + space, -1000 + space), round.ValidBaseLocationBounds.Min);
        Assert.Equal(new Point(1000 - space, 1000 - space), round.ValidBaseLocationBounds.Max);
        Assert.Equal((2000 / space) * (2000 / space), round.NumberOfPossibleBaseLocations);
    }

    [Fact]
    public void CivilianExplorationTypesAreTheCivilianOnlyOnes()
    {
        Assert.Equal(new[] { ExplorationType.RecruitCivilian, ExplorationType.RescueCivilian },
            ExplorationSettings.CivilianExplorationTypes);
    }

    [Fact]
    public void EventEndpointSplitsAfterTheLeadingSlash()
    {
        // The leading slash is skipped before splitting, so an empty endpoint throws
        // ArgumentOutOfRangeException.
        Assert.Equal(new[] { "user", "login" }, new SharedEvent { Endpoint = "/user/login" }.GetEndpointList());
        Assert.Throws<ArgumentOutOfRangeException>(() => new SharedEvent { Endpoint = "" }.GetEndpointList());
    }

    [Fact]
    public void TaskStatusIsCompletedOnlyAtExactlyOne()
    {
        // IsCompleted needs exactly 1, so 0.99 does not count.
        Assert.True(new SharedAchievementTaskStatus { CompletionPercentage = 1 }.IsCompleted);
        Assert.False(new SharedAchievementTaskStatus { CompletionPercentage = 0.99f }.IsCompleted);
    }

    [Fact]
    public void ServiceLocatorKeepsOneServicePerType()
    {
        // Each closed generic type has its own static slot. Setting the object slot leaves the
        // string slot as "a", and the Uri slot that was never set stays null.
        ServiceLocator<string>.Service = "a";
        ServiceLocator<object>.Service = "b";
        Assert.Equal("a", ServiceLocator<string>.Service);
        Assert.Null(ServiceLocator<Uri>.Service);
    }

    [Fact]
    public void ApplicationInfoDescribesTheSharedAssembly()
    {
        Assert.Equal("Rivality.Shared", ApplicationInfo.Title);
        Assert.Equal("Rivality.Shared", ApplicationInfo.ProductName);
        Assert.Equal("", ApplicationInfo.Description);
        Assert.Equal(new System.Version(1, 0, 0, 0), ApplicationInfo.Version);
        Assert.Equal("1.0.0.0", ApplicationInfo.FileVersion);
    }
}
