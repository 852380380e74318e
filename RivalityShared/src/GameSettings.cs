/*
 * A central table of static game constants: API version, world geometry, starting values for new
 * players and bases, alliance limits, refund and cost modifiers, XP thresholds and server
 * endpoints. Nearly every member is a static readonly field fixed at type initialization.
 * ResourceTileBaseTypes and SpaceBetweenBaseCenters are instead computed on each call from other
 * members.
 */
using System;
using System.Collections.Generic;
using Rivality.Shared.Enums;
using Rivality.Shared.Models.Shared;
using Rivality.Shared.Models.Util;

namespace Rivality.Shared
{
    public sealed class GameSettings
    {
        /// <summary>
        /// Uses the library's own Version type, not System.Version, so comparisons go through its
        /// CompareTo and operators.
        /// </summary>
        public static readonly Rivality.Shared.Models.Util.Version LatestApiVersion = new Rivality.Shared.Models.Util.Version(major: 3, minor: 2, patch: 0);

        public static readonly string ClientPackageName = "com.elvinix.rivalityzombieattack";

        public static readonly string TestingGameWorld = "RivalityZANet_dev_s1";

        /// <summary>
        /// Taken from the Millisecond part of a fixed DateTime, so it is identical on every run.
        /// SharedUtil.HashUnique appends it to its input, so changing it changes every hash
        /// produced there.
        /// </summary>
        public static readonly int HashKey = new DateTime(2000, 1, 1, 1, 1, 1).Millisecond;
        public static readonly float DamagedProduction = 0.10f;

        public static readonly int SpeedMultiplier = 1;
        public static readonly float BoostIncrease = 1.1f;

        public static readonly int UnitSpeedConst = 10;

        public static readonly int NoRadarViewDistance = 76;
        public static readonly int WorldStartRadius = 1000;
        public static readonly int WorldExpansionRadius = 400;

        public static readonly float PlayerBaseDensityPercentage = 0.055f;
        public static readonly int WorldAreaSize = 1000;


        public static readonly bool AllowMultipleSessions = false;

        /// <summary>
        /// SpaceBetweenBaseCenters multiplies this enum member's numeric value, so renumbering
        /// WorldBaseSize changes the spacing between bases.
        /// </summary>
        public static readonly WorldBaseSize PlayerBaseSize = WorldBaseSize.Huge;

        public static Enums.BaseType[] ResourceTileBaseTypes()
        {
			// Returns a fresh array on each call, so a caller that changes it does not affect
			// other callers.
			return new[] { Enums.BaseType.FoodTile, Enums.BaseType.MetalTile, Enums.BaseType.OilTile, Enums.BaseType.GoldTile, 
				Enums.BaseType.Meteorite};
        }

        public static readonly int SpaceBetweenBases = 52;

        public static readonly int NewBaseJammerHours = 72;
        public static readonly int BaseInitialSlots = 10;

        public static readonly int NewPlayerGold = 100;
        public static readonly int NewPlayerMetal = 2400;
        public static readonly int NewPlayerFood = 0;
        public static readonly int NewPlayerMutagen = 0;

        public static readonly int SessionTimeoutSecs = 90;

        public static readonly int RequiredMansionLevelToConquer = 5;

        public static readonly int FreeSpeedupMinutes = 5;

        public static readonly int UserCivilianPoolExtraSlots = 2;

        public static readonly int AllianceDefaultMaxMembers = 20;
        public static readonly int AllianceRequestValidDays = 10;
        public static readonly int MaximumMinimumRequiredAllianceLevel = 25;


        /// <summary>
        /// ZombieUserId and IdNotSet share the value -1, so a check against one also matches the
        /// other.
        /// </summary>
        public static readonly int ZombieUserId = -1;
        public static readonly string ZombieUserName = "Zombies";
        public static readonly int NoAllianceId = 0;

        public static readonly int NewPlayerCivilians = 1;

        public static readonly int InitialBasePumpStorage = 300;
        public static readonly int InitialBaseTankStorage = 100;
        public static readonly int InitialBaseVaultStorage = 1000;
        public static readonly int TargetObstaclesPercent = 40;

        public static readonly int CivilianSpeed = 10;
        public static readonly int IdNotSet = -1;

        public static readonly float CancelUnitRefundModifier = 0.5f;
        public static readonly float CancelBuildingRefundModifier = 0.5f;
        public static readonly float DestroyBuildingXpRewardModifier = 0.1f;
        public static readonly float RepairCostModifier = 0.2f;

        public static readonly int InitialProductionQueueSlots = 1;

        public static readonly string NewBaseName = "New base";

        public static readonly SharedResource NewBaseCost = new SharedResource
        {
            Currency = Currency.Metal,
            Amount = 0
        };

		/// <summary>
		/// Holds 35 values in ascending order, starting at 0 and ending at 31000.
		/// </summary>
		public static readonly int[] XpLevels = { 0, 5, 25, 55, 85, 150, 250, 500, 1000, 2000, 3300, 3900, 4550, 5250,
				6000, 6800, 7650, 8550, 9500, 10500, 11550, 12650, 13800, 15000, 16250, 17550, 18900, 20300, 21750,
				23250, 24800, 26400, 28050, 29750, 31000};

        public static readonly int BuildingMinDistanceTiles = 0;

        public static readonly int MinAllianceNameLength = 3;
        public static readonly int MaxAllianceNameLength = 100;

        public static readonly string GooglePlayPublicKey =
            "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        /// <summary>
        /// Maps each AzureHost to a SignalR base URL ending in the signalr path; AzureHubName names
        /// the hub on that endpoint.
        /// </summary>
        public static readonly Dictionary<AzureHost, string> AzureHostnames = new Dictionary<AzureHost, string>
        {
            {AzureHost.ServiceFabricLocal, "http://localhost/signalr/"},
            {AzureHost.ServiceFabricDevelop, "http://develop.gameserver.example/signalr/"},
            {AzureHost.ServiceFabricProduction, "https://production.gameserver.example/signalr/"},
            {AzureHost.ServiceFabricLocalHttps, "https://localhost/signalr/"},
            {AzureHost.Caldatia, "http://10.205.225.63/signalr/"},
        };

        public static int SpaceBetweenBaseCenters
        {
            // Two base sizes plus the gap between bases. For example, an underlying enum value of
            // 30 would give 60 + 52 = 112.
            get { return ((int) PlayerBaseSize*2) + SpaceBetweenBases; }
        }

        public static readonly string AzureHubName = "GameHub";
    }
}
