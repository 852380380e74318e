/*
 * Holds fixed, process-wide configuration for exploration tasks: a delay constant and a table
 * describing each ExplorationType. The table is built once at type initialization and shared by
 * every reader. CivilianExplorationTypes is derived from the table on each access by filtering on
 * IsCivilianRewardOnly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rivality.Shared.Enums;
using Rivality.Shared.Models.Shared;

namespace Rivality.Shared
{
	public sealed class ExplorationSettings
	{
		/// <summary>
		/// Six hours in seconds, which is 21600; casting the double from TotalSeconds to int is
		/// exact here.
		/// </summary>
		public static readonly int NewExplorationTasksDelayInSeconds = (int) TimeSpan.FromHours (6).TotalSeconds;

		/// <summary>
		/// There are six entries, and each needs one civilian. The two civilian-only entries assign
		/// no PossibleRewardCurrencies and allow only the Common grade. TreasureHunt is the only
		/// entry limited to Gold and to Rare or Epic. In every entry, Title is one less than
		/// Description.
		/// </summary>
		public static readonly Dictionary<ExplorationType, SharedExplorationTypeData> ExplorationTypesData =
			new Dictionary<ExplorationType, SharedExplorationTypeData>
			{
				{
					ExplorationType.KillZombies,
					new SharedExplorationTypeData
					{
						Description = 2911,
						Title = 2910,
						RequiredCivilians = 1,
						IsCivilianRewardOnly = false,
						PossibleRewardCurrencies = new[] { Currency.Food, Currency.Metal, Currency.Oil },
						PossibleExplorationGrades = new[]
						{
							ExplorationGrade.Common, ExplorationGrade.Rare, ExplorationGrade.Epic
						}
					}
				},
				{
					ExplorationType.RecruitCivilian,
					new SharedExplorationTypeData
					{
						Description = 2913,
						Title = 2912,
						RequiredCivilians = 1,
						IsCivilianRewardOnly = true,
						PossibleExplorationGrades = new[] { ExplorationGrade.Common }
					}
				},
				{
					ExplorationType.RescueCivilian,
					new SharedExplorationTypeData
					{
						Description = 2915,
						Title = 2914,
						RequiredCivilians = 1,
						IsCivilianRewardOnly = true,
						PossibleExplorationGrades = new[] { ExplorationGrade.Common }
					}
				},
				{
					ExplorationType.ScavengeTown,
					new SharedExplorationTypeData
					{
						Description = 2917,
						Title = 2916,
						RequiredCivilians = 1,
						IsCivilianRewardOnly = false,
						PossibleRewardCurrencies = new[] { Currency.Food, Currency.Metal, Currency.Oil },
						PossibleExplorationGrades = new[]
						{
							ExplorationGrade.Common, ExplorationGrade.Rare, ExplorationGrade.Epic
						}
					}
				},
				{
					ExplorationType.RobEnemy,
					new SharedExplorationTypeData
					{
						Description = 2919,
						Title = 2918,
						RequiredCivilians = 1,
						IsCivilianRewardOnly = false,
						PossibleRewardCurrencies = new[] { Currency.Food, Currency.Metal, Currency.Oil },
						PossibleExplorationGrades = new[]
						{
							ExplorationGrade.Common, ExplorationGrade.Rare, ExplorationGrade.Epic
						}
					}
				},
				{
					ExplorationType.TreasureHunt,
					new SharedExplorationTypeData
					{
						Description = 2921,
						Title = 2920,
						RequiredCivilians = 1,
						IsCivilianRewardOnly = false,
						PossibleRewardCurrencies = new[] { Currency.Gold },
						PossibleExplorationGrades = new[] { ExplorationGrade.Rare, ExplorationGrade.Epic }
					}
				}
			};

		public static ExplorationType[] CivilianExplorationTypes
		{
			get
			{
				// A new array is built on every read, so callers may keep or modify it. With the
				// table above it holds RecruitCivilian and RescueCivilian.
				return
					ExplorationTypesData.Where (p => p.Value.IsCivilianRewardOnly).Select (p => p.Key).ToArray ();
			}
		}
	}
}
