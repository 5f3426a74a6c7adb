using System.Collections.Generic;

/// <summary>
/// The trophies of each activity: what each one asks for, the character it unlocks, and which
/// one the player holds or goes for next, read from the save. For SPRINT and HURDLE the
/// requirement is a time to finish under; for the others a score to reach.
/// </summary>
public class TrophiesConfig
{
	/// <summary>
	/// Score (or time) each trophy asks for, per activity.
	/// </summary>
	private static readonly Dictionary<GameEnums.eActivity, Dictionary<GameEnums.eTrophy, float>> REQUIREMENTS = new Dictionary<GameEnums.eActivity, Dictionary<GameEnums.eTrophy, float>>
	{
		{ GameEnums.eActivity.ARCHERY,		new Dictionary<GameEnums.eTrophy, float> { { GameEnums.eTrophy.BRONZE, 100f }, { GameEnums.eTrophy.SILVER, 200f }, { GameEnums.eTrophy.GOLD, 300f } } },
		{ GameEnums.eActivity.BASKETBALL,	new Dictionary<GameEnums.eTrophy, float> { { GameEnums.eTrophy.BRONZE, 10f }, { GameEnums.eTrophy.SILVER, 20f }, { GameEnums.eTrophy.GOLD, 30f } } },
		{ GameEnums.eActivity.HURDLE,		new Dictionary<GameEnums.eTrophy, float> { { GameEnums.eTrophy.BRONZE, 15f }, { GameEnums.eTrophy.SILVER, 13f }, { GameEnums.eTrophy.GOLD, 11f } } },
		{ GameEnums.eActivity.JUMP,			new Dictionary<GameEnums.eTrophy, float> { { GameEnums.eTrophy.BRONZE, 20f }, { GameEnums.eTrophy.SILVER, 40f }, { GameEnums.eTrophy.GOLD, 60f } } },
		{ GameEnums.eActivity.SKI,			new Dictionary<GameEnums.eTrophy, float> { { GameEnums.eTrophy.BRONZE, 30f }, { GameEnums.eTrophy.SILVER, 50f }, { GameEnums.eTrophy.GOLD, 70f } } },
		{ GameEnums.eActivity.SPRINT,		new Dictionary<GameEnums.eTrophy, float> { { GameEnums.eTrophy.BRONZE, 12f }, { GameEnums.eTrophy.SILVER, 10f }, { GameEnums.eTrophy.GOLD, 8.5f } } },
	};

	/// <summary>
	/// Character each trophy unlocks, per activity.
	/// </summary>
	private static readonly Dictionary<GameEnums.eActivity, Dictionary<GameEnums.eTrophy, GameEnums.eCharacter>> UNLOCKS = new Dictionary<GameEnums.eActivity, Dictionary<GameEnums.eTrophy, GameEnums.eCharacter>>
	{
		{ GameEnums.eActivity.ARCHERY,		new Dictionary<GameEnums.eTrophy, GameEnums.eCharacter> { { GameEnums.eTrophy.BRONZE, GameEnums.eCharacter.ARCHER_MIVILIN }, { GameEnums.eTrophy.SILVER, GameEnums.eCharacter.WILD_MIVILIN }, { GameEnums.eTrophy.GOLD, GameEnums.eCharacter.ASTRO_MIVILIN } } },
		{ GameEnums.eActivity.BASKETBALL,	new Dictionary<GameEnums.eTrophy, GameEnums.eCharacter> { { GameEnums.eTrophy.BRONZE, GameEnums.eCharacter.HANDY_MIVILIN }, { GameEnums.eTrophy.SILVER, GameEnums.eCharacter.PURPLE_MIVILIN }, { GameEnums.eTrophy.GOLD, GameEnums.eCharacter.BRAINY_MIVILIN } } },
		{ GameEnums.eActivity.HURDLE,		new Dictionary<GameEnums.eTrophy, GameEnums.eCharacter> { { GameEnums.eTrophy.BRONZE, GameEnums.eCharacter.FARMER_MIVILIN }, { GameEnums.eTrophy.SILVER, GameEnums.eCharacter.SCAREDY_MIVILIN }, { GameEnums.eTrophy.GOLD, GameEnums.eCharacter.JOKEY_MIVILIN } } },
		{ GameEnums.eActivity.JUMP,			new Dictionary<GameEnums.eTrophy, GameEnums.eCharacter> { { GameEnums.eTrophy.BRONZE, GameEnums.eCharacter.PAINTER_MIVILIN }, { GameEnums.eTrophy.SILVER, GameEnums.eCharacter.VANITY_MIVILIN }, { GameEnums.eTrophy.GOLD, GameEnums.eCharacter.GREEDY_MIVILIN } } },
		{ GameEnums.eActivity.SKI,			new Dictionary<GameEnums.eTrophy, GameEnums.eCharacter> { { GameEnums.eTrophy.BRONZE, GameEnums.eCharacter.COOK_MIVILIN }, { GameEnums.eTrophy.SILVER, GameEnums.eCharacter.LAZY_MIVILIN }, { GameEnums.eTrophy.GOLD, GameEnums.eCharacter.GROUCHY_MIVILIN } } },
		{ GameEnums.eActivity.SPRINT,		new Dictionary<GameEnums.eTrophy, GameEnums.eCharacter> { { GameEnums.eTrophy.BRONZE, GameEnums.eCharacter.WEAKLING_MIVILIN }, { GameEnums.eTrophy.SILVER, GameEnums.eCharacter.SMURFETTE }, { GameEnums.eTrophy.GOLD, GameEnums.eCharacter.HEFTY } } },
	};

	/// <summary>
	/// Characters playable from the start.
	/// </summary>
	private static readonly List<GameEnums.eCharacter> UNLOCKED_FROM_START = new List<GameEnums.eCharacter>
	{
		GameEnums.eCharacter.GENERIC_MIVILIN,
		GameEnums.eCharacter.PAPA_MIVILIN,
	};

	private static TrophiesConfig m_Instance = null;

	public static TrophiesConfig Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new TrophiesConfig();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The score (or time) the trophy of the activity asks for.
	/// </summary>
	public float GetTrophyRequirement(GameEnums.eActivity activity, GameEnums.eTrophy trophy)
	{
		return REQUIREMENTS[activity][trophy];
	}

	/// <summary>
	/// The best trophy the save holds for the activity, NONE when none.
	/// </summary>
	public GameEnums.eTrophy GetCurrentTrophy(GameEnums.eActivity activity)
	{
		return SaveManager.Instance.GetEarnedTrophy(activity);
	}

	/// <summary>
	/// The trophy after the current one; NONE once gold is held.
	/// </summary>
	public GameEnums.eTrophy GetNextTrophy(GameEnums.eActivity activity)
	{
		GameEnums.eTrophy current = GetCurrentTrophy(activity);
		return current == GameEnums.eTrophy.GOLD ? GameEnums.eTrophy.NONE : current + 1;
	}

	/// <summary>
	/// The character the trophy of the activity unlocks.
	/// </summary>
	public GameEnums.eCharacter GetMivilinForTrophy(GameEnums.eActivity activity, GameEnums.eTrophy trophy)
	{
		return UNLOCKS[activity][trophy];
	}

	/// <summary>
	/// The character the next trophy of the activity unlocks.
	/// </summary>
	public GameEnums.eCharacter GetNextMivilin(GameEnums.eActivity activity)
	{
		return GetMivilinForTrophy(activity, GetNextTrophy(activity));
	}

	/// <summary>
	/// Whether the score wins the activity's next trophy: reaching the requirement, or for a
	/// time activity finishing within it. False when no trophy is left.
	/// </summary>
	public bool CanWinNextTrophy(GameEnums.eActivity activity, float score)
	{
		GameEnums.eTrophy next = GetNextTrophy(activity);
		if (next == GameEnums.eTrophy.NONE)
		{
			return false;
		}
		return MeetsRequirement(activity, score, GetTrophyRequirement(activity, next));
	}

	/// <summary>
	/// Whether the score reaches the requirement, or for a time activity is at or under it.
	/// </summary>
	public static bool MeetsRequirement(GameEnums.eActivity activity, float score, float requirement)
	{
		return LeaderboardConfig.IsLowerScoreBetter(activity) ? score <= requirement : score >= requirement;
	}

	/// <summary>
	/// Whether the character is playable: unlocked from the start or by a trophy the save holds.
	/// </summary>
	public bool IsCharacterUnlocked(GameEnums.eCharacter character)
	{
		if (UNLOCKED_FROM_START.Contains(character))
		{
			return true;
		}
		foreach (KeyValuePair<GameEnums.eActivity, Dictionary<GameEnums.eTrophy, GameEnums.eCharacter>> activity in UNLOCKS)
		{
			foreach (KeyValuePair<GameEnums.eTrophy, GameEnums.eCharacter> unlock in activity.Value)
			{
				if (unlock.Value == character && GetCurrentTrophy(activity.Key) >= unlock.Key)
				{
					return true;
				}
			}
		}
		return false;
	}
}
