/*
 * Holds fixed tables of VOController.sVOInfo values. Each value is built from a name string, plus,
 * in some entries, one or two bools and a float. They are grouped as single entries, as lists of
 * alternatives, or as dictionaries keyed by character, trophy, leaderboard position, activity or
 * archery result. Every field is static readonly and is set by the class's static initialization,
 * in the order written, before the first field is read. No method in the class reads these tables
 * or chooses among their entries. An exception in any initializer, such as a repeated dictionary
 * key, would make the whole class fail to initialize.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// VOConstants has no instance members, so its fields are used by name, as VOConstants.PLAYER_WINS.
/// readonly fixes only which List or Dictionary each field points to. The collections themselves
/// stay mutable, so an Add, Remove or indexer write from any caller changes the shared table for
/// every later reader.
/// </summary>
public class VOConstants
{
	/// <summary>
	/// Three alternatives for the same moment, each built from the name alone with no bool or float
	/// arguments. Any index used on this list must stay within 0 to Count - 1, which is 0 to 2
	/// here.
	/// </summary>
	public static readonly List<VOController.sVOInfo> PLAYER_WINS = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "PlayerWins1" ),
		new VOController.sVOInfo( "PlayerWins2" ),
		new VOController.sVOInfo( "PlayerWins3" )
	};

	/// <summary>
	/// Mirrors PLAYER_WINS with three fail names. The two lists are independent, so adding an entry
	/// to one does not require adding one to the other.
	/// </summary>
	public static readonly List<VOController.sVOInfo> PLAYER_FAILS = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "PlayerFails1" ),
		new VOController.sVOInfo( "PlayerFails2" ),
		new VOController.sVOInfo( "PlayerFails3" )
	};

	/// <summary>
	/// Maps each of 19 eCharacter values to one sVOInfo built from the name only. Keys in a
	/// collection initializer go through Add, so a repeated key would throw ArgumentException
	/// during static initialization. A character that is not listed makes the indexer throw
	/// KeyNotFoundException, so TryGetValue is the way to handle characters that may be absent.
	/// Names need not follow the enum: ARCHER_MIVILIN maps to MivilinUnlockHunter.
	/// </summary>
	public static readonly Dictionary<GameEnums.eCharacter, VOController.sVOInfo> UNLOCK_CHARACTER = new Dictionary<GameEnums.eCharacter, VOController.sVOInfo>
	{
		{ GameEnums.eCharacter.ASTRO_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockAstro" )		},
		{ GameEnums.eCharacter.BRAINY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockBrainy" )		},
		{ GameEnums.eCharacter.COOK_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockCook" )		},
		{ GameEnums.eCharacter.FARMER_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockFarmer" )		},
		{ GameEnums.eCharacter.HANDY_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockHandy" )		},
		{ GameEnums.eCharacter.HEFTY,			new VOController.sVOInfo( "MivilinUnlockHeft" )		},
		{ GameEnums.eCharacter.PAINTER_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockPainter" )	},
		{ GameEnums.eCharacter.PAPA_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockPapa" )		},
		{ GameEnums.eCharacter.SCAREDY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockScaredy" )	},
		{ GameEnums.eCharacter.SMURFETTE,		new VOController.sVOInfo( "MivilinUnlockSmurfette" )	},
		{ GameEnums.eCharacter.GREEDY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockGreedy" )		},
		{ GameEnums.eCharacter.ARCHER_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockHunter" )		},
		{ GameEnums.eCharacter.JOKEY_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockJokey" )		},
		{ GameEnums.eCharacter.GROUCHY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockGrouchy" )	},
		{ GameEnums.eCharacter.LAZY_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockLazy" )		},
		{ GameEnums.eCharacter.PURPLE_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockPurple" )		},
		{ GameEnums.eCharacter.VANITY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockVanity" )		},
		{ GameEnums.eCharacter.WEAKLING_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockWeakling" )	},
		{ GameEnums.eCharacter.WILD_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockWild" )		},
	};

	/// <summary>
	/// Has the same keys and names as UNLOCK_CHARACTER, entry for entry, but every sVOInfo here
	/// passes true as its second argument. A character added to one table has to be added to this
	/// one separately if both lookups should find it.
	/// </summary>
	public static readonly Dictionary<GameEnums.eCharacter, VOController.sVOInfo> UNLOCK_CHARACTER_1 = new Dictionary<GameEnums.eCharacter, VOController.sVOInfo>
	{
		{ GameEnums.eCharacter.ASTRO_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockAstro", true )	},
		{ GameEnums.eCharacter.BRAINY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockBrainy", true )	},
		{ GameEnums.eCharacter.COOK_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockCook", true )		},
		{ GameEnums.eCharacter.FARMER_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockFarmer", true )	},
		{ GameEnums.eCharacter.HANDY_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockHandy", true )	},
		{ GameEnums.eCharacter.HEFTY,			new VOController.sVOInfo( "MivilinUnlockHeft", true )		},
		{ GameEnums.eCharacter.PAINTER_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockPainter", true )	},
		{ GameEnums.eCharacter.PAPA_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockPapa", true )		},
		{ GameEnums.eCharacter.SCAREDY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockScaredy", true )	},
		{ GameEnums.eCharacter.SMURFETTE,		new VOController.sVOInfo( "MivilinUnlockSmurfette", true ) },
		{ GameEnums.eCharacter.GREEDY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockGreedy", true )	},
		{ GameEnums.eCharacter.ARCHER_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockHunter", true )	},
		{ GameEnums.eCharacter.JOKEY_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockJokey", true )	},
		{ GameEnums.eCharacter.GROUCHY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockGrouchy", true )	},
		{ GameEnums.eCharacter.LAZY_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockLazy", true )		},
		{ GameEnums.eCharacter.PURPLE_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockPurple", true )	},
		{ GameEnums.eCharacter.VANITY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockVanity", true )	},
		{ GameEnums.eCharacter.WEAKLING_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockWeakling", true )	},
		{ GameEnums.eCharacter.WILD_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockWild", true )		},
	};

	/// <summary>
	/// Has the same 19 keys as UNLOCK_CHARACTER_1, also with true as the second argument, but every
	/// name carries the -002 suffix, for example MivilinUnlockAstro-002 for ASTRO_MIVILIN. The
	/// strings are passed exactly as written, suffix included.
	/// </summary>
	public static readonly Dictionary<GameEnums.eCharacter, VOController.sVOInfo> UNLOCK_CHARACTER_2 = new Dictionary<GameEnums.eCharacter, VOController.sVOInfo>
	{
		{ GameEnums.eCharacter.ASTRO_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockAstro-002", true )	},
		{ GameEnums.eCharacter.BRAINY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockBrainy-002", true )	},
		{ GameEnums.eCharacter.COOK_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockCook-002", true )		},
		{ GameEnums.eCharacter.FARMER_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockFarmer-002", true )	},
		{ GameEnums.eCharacter.HANDY_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockHandy-002", true )	},
		{ GameEnums.eCharacter.HEFTY,			new VOController.sVOInfo( "MivilinUnlockHefty-002", true )	},
		{ GameEnums.eCharacter.PAINTER_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockPainter-002", true )	},
		{ GameEnums.eCharacter.PAPA_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockPapa-002", true )		},
		{ GameEnums.eCharacter.SCAREDY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockScaredy-002", true )	},
		{ GameEnums.eCharacter.SMURFETTE,		new VOController.sVOInfo( "MivilinUnlockSmurfette-002", true ) },
		{ GameEnums.eCharacter.GREEDY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockGreedy-002", true )	},
		{ GameEnums.eCharacter.ARCHER_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockHunter-002", true )	},
		{ GameEnums.eCharacter.JOKEY_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockJokey-002", true )	},
		{ GameEnums.eCharacter.GROUCHY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockGrouchy-002", true )	},
		{ GameEnums.eCharacter.LAZY_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockLazy-002", true )		},
		{ GameEnums.eCharacter.PURPLE_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockPurple-002", true )	},
		{ GameEnums.eCharacter.VANITY_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockVanity-002", true )	},
		{ GameEnums.eCharacter.WEAKLING_MIVILIN,	new VOController.sVOInfo( "MivilinUnlockWeakling-002", true )	},
		{ GameEnums.eCharacter.WILD_MIVILIN,		new VOController.sVOInfo( "MivilinUnlockWild-002", true )		},
	};

	/// <summary>
	/// Two name-only entries: index 0 gives WinMedalInGame1 and index 1 gives WinMedalInGame2.
	/// </summary>
	public static readonly List<VOController.sVOInfo> IN_GAME_WIN_MEDAL = new List<VOController.sVOInfo>()
	{
		new VOController.sVOInfo( "WinMedalInGame1" ),
		new VOController.sVOInfo( "WinMedalInGame2" )
	};

	/// <summary>
	/// A single value rather than a list. Like the entries of UNLOCK_CHARACTER_1,
	/// UNLOCK_CHARACTER_2 and MAIN_MENU_WIN_MEDAL, it passes true as its second argument.
	/// </summary>
	public static readonly VOController.sVOInfo NEW_MIVILIN_TO_SELECT = new VOController.sVOInfo( "NewMivilinCharMenu", true );

	/// <summary>
	/// Only BRONZE, SILVER and GOLD are present as keys, so any other eTrophy value has no entry
	/// and the indexer would throw for it. Each value is a list of three entries, all with true as
	/// the second argument. For example, MAIN_MENU_WIN_MEDAL[GameEnums.eTrophy.SILVER][2] yields
	/// the SilverMedalPayOff3 entry.
	/// </summary>
	public static readonly Dictionary<GameEnums.eTrophy, List<VOController.sVOInfo>> MAIN_MENU_WIN_MEDAL = new Dictionary<GameEnums.eTrophy, List<VOController.sVOInfo>>
	{
		{ GameEnums.eTrophy.BRONZE, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "BronzeMedalPayOff1", true ),
				new VOController.sVOInfo( "BronzeMedalPayOff2", true ),
				new VOController.sVOInfo( "BronzeMedalPayOff3", true )
			} },
		{ GameEnums.eTrophy.SILVER, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "SilverMedalPayOff1", true ),
				new VOController.sVOInfo( "SilverMedalPayOff2", true ),
				new VOController.sVOInfo( "SilverMedalPayOff3", true )
			} },
		{ GameEnums.eTrophy.GOLD, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "GoldMedalPayOff1", true ),
				new VOController.sVOInfo( "GoldMedalPayOff2", true ),
				new VOController.sVOInfo( "GoldMedalPayOff3", true )
			} },
	};

	/// <summary>
	/// Keys are positions 1 through 10, each with two name-only entries; position 3 gives
	/// 3rdPlacePayOff1 and 3rdPlacePayOff2. There is no key 0 or 11. A zero-based index or a
	/// position past 10 should therefore be checked with ContainsKey or TryGetValue, since the
	/// indexer would throw KeyNotFoundException.
	/// </summary>
	public static readonly Dictionary<int, List<VOController.sVOInfo>> WIN_LEADERBOARD_POSITION = new Dictionary<int, List<VOController.sVOInfo>>
	{
		{ 1, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "1stPlacePayOff1" ),
				new VOController.sVOInfo( "1stPlacePayOff2" )
			} },
		{ 2, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "2ndPlacePayOff1" ),
				new VOController.sVOInfo( "2ndPlacePayOff2" )
			} },
		{ 3, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "3rdPlacePayOff1" ),
				new VOController.sVOInfo( "3rdPlacePayOff2" )
			} },
		{ 4, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "4thPlacePayOff1" ),
				new VOController.sVOInfo( "4thPlacePayOff2" )
			} },
		{ 5, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "5thPlacePayOff1" ),
				new VOController.sVOInfo( "5thPlacePayOff2" )
			} },
		{ 6, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "6thPlacePayOff1" ),
				new VOController.sVOInfo( "6thPlacePayOff2" )
			} },
		{ 7, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "7thPlacePayOff1" ),
				new VOController.sVOInfo( "7thPlacePayOff2" )
			} },
		{ 8, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "8thPlacePayOff1" ),
				new VOController.sVOInfo( "8thPlacePayOff2" )
			} },
		{ 9, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "9thPlacePayOff1" ),
				new VOController.sVOInfo( "9thPlacePayOff2" )
			} },
		{ 10, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "10thPlacePayOff1" ),
				new VOController.sVOInfo( "10thPlacePayOff2" )
			} },
	};

	/// <summary>
	/// Six eActivity keys, each with two name-only entries. Names do not always follow the enum:
	/// HURDLE gives HurdlesSelection1 and HurdlesSelection2, and JUMP gives TrampolineSelection1
	/// and TrampolineSelection2. Any eActivity value not listed here has no entry.
	/// </summary>
	public static readonly Dictionary<GameEnums.eActivity, List<VOController.sVOInfo>> ACTIVITY_SELECTION = new Dictionary<GameEnums.eActivity, List<VOController.sVOInfo>>
	{
		{ GameEnums.eActivity.SPRINT, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "SprintSelection1" ),
				new VOController.sVOInfo( "SprintSelection2" )
			} },
		{ GameEnums.eActivity.HURDLE, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "HurdlesSelection1" ), 
				new VOController.sVOInfo( "HurdlesSelection2" )
			} },
		{ GameEnums.eActivity.ARCHERY, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "ArcherySelection1" ),
				new VOController.sVOInfo( "ArcherySelection2" )
			} },
		{ GameEnums.eActivity.BASKETBALL, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "BasketballSelection1" ),
				new VOController.sVOInfo( "BasketballSelection2" )
			} },
		{ GameEnums.eActivity.SKI, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "SkiSelection1" ),
				new VOController.sVOInfo( "SkiSelection2" )
			} },
		{ GameEnums.eActivity.JUMP, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "TrampolineSelection1" ), 
				new VOController.sVOInfo( "TrampolineSelection2" )
			} },
	};
	
	/// <summary>
	/// Both entries pass false, false and 180.0f. The same 180.0f form is used by the sprint leaf
	/// and speed lists, the jump and slide hints and fails, and OUCH_THATS_GOTTA_HURT. The success
	/// lists and the archery miss and point entries pass 60 instead.
	/// </summary>
	public static readonly List<VOController.sVOInfo> TAP_RED_LEAF = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "SprintRedLeafComment1", false, false, 180.0f ),
		new VOController.sVOInfo( "SprintRedLeafComment2", false, false, 180.0f ),
	};

	/// <summary>
	/// Two entries in the 180.0f form. Their names are reused, one each, by
	/// BOOST_BUTTON_MISSED_TWICE and BOOST_BUTTON_MISSED_THREE_TIMES.
	/// </summary>
	public static readonly List<VOController.sVOInfo> TAP_GREEN_LEAF = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "SprintTinyGreenLeaf1", false, false, 180.0f ),
		new VOController.sVOInfo( "SprintTinyGreenLeaf2", false, false, 180.0f ),
	};
	
	/// <summary>
	/// Uses the name SprintTinyGreenLeaf1, the same as TAP_GREEN_LEAF[0], but with only two
	/// arguments. It is a separate sVOInfo that does not pass 180.0f, so renaming the string in one
	/// place leaves the other unchanged.
	/// </summary>
	public static readonly VOController.sVOInfo BOOST_BUTTON_MISSED_TWICE = new VOController.sVOInfo( "SprintTinyGreenLeaf1", false );
	
	/// <summary>
	/// Likewise reuses the name of TAP_GREEN_LEAF[1], passing false as the second argument and no
	/// float.
	/// </summary>
	public static readonly VOController.sVOInfo BOOST_BUTTON_MISSED_THREE_TIMES = new VOController.sVOInfo( "SprintTinyGreenLeaf2", false );
	
	/// <summary>
	/// A single entry with false as the second argument and no float, unlike the two-entry
	/// TAP_SPRINT_BUTTON_FASTER list that follows.
	/// </summary>
	public static readonly VOController.sVOInfo TAP_SPRINT_BUTTON_INACTIVITY = new VOController.sVOInfo( "SprintNotMoving", false );
	
	/// <summary>
	/// Two alternatives in the 180.0f form; indices 0 and 1 give SprintNotFast1 and SprintNotFast2.
	/// </summary>
	public static readonly List<VOController.sVOInfo> TAP_SPRINT_BUTTON_FASTER = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "SprintNotFast1", false, false, 180.0f ),
		new VOController.sVOInfo( "SprintNotFast2", false, false, 180.0f ),
	};

	// If the player did not hit the jump for a few times after their initial misses.
	public static readonly VOController.sVOInfo HINT_JUMP_AFTER_MISS = new VOController.sVOInfo( "MissingJump", false );

	/// <summary>
	/// Built from HitComment1, the name FAIL_JUMP holds at index 1. There the entry also passes
	/// false and 180.0f; here it passes only false.
	/// </summary>
	public static readonly VOController.sVOInfo JUMP_HIT_COMMENT1 = new VOController.sVOInfo( "HitComment1", false );

	/// <summary>
	/// Two entries in the 180.0f form. Index 0 shares SwipeArrows with HINT_SLIDE, and index 1
	/// reuses MissingJump, the name of HINT_JUMP_AFTER_MISS, in the longer form.
	/// </summary>
	public static readonly List<VOController.sVOInfo> HINT_JUMP = new List<VOController.sVOInfo> 
	{
		new VOController.sVOInfo( "SwipeArrows", false, false, 180.0f ),
		new VOController.sVOInfo( "MissingJump", false, false, 180.0f ),
	};

	// If the player did not hit the slide for a few times after their initial misses.
	public static readonly VOController.sVOInfo HINT_SLIDE_AFTER_MISS = new VOController.sVOInfo( "MissingSlide", false );

	/// <summary>
	/// Built from HitComment2, which FAIL_SLIDE holds at index 1 with 180.0f; this field passes
	/// only false.
	/// </summary>
	public static readonly VOController.sVOInfo SLIDE_HIT_COMMENT1 = new VOController.sVOInfo( "HitComment2", false );

	/// <summary>
	/// Parallel to HINT_JUMP: SwipeArrows at index 0, and MissingSlide, the name of
	/// HINT_SLIDE_AFTER_MISS, at index 1.
	/// </summary>
	public static readonly List<VOController.sVOInfo> HINT_SLIDE = new List<VOController.sVOInfo> 
	{
		new VOController.sVOInfo( "SwipeArrows", false, false, 180.0f ),
		new VOController.sVOInfo( "MissingSlide", false, false, 180.0f ),
	};

	// When the player finished/collided into an obstacle.
	public static readonly VOController.sVOInfo OUCH_THATS_GOTTA_HURT = new VOController.sVOInfo( "HitComment3", false, false, 180.0f );

	/// <summary>
	/// Index 0 is HitComment3, built with the same arguments as OUCH_THATS_GOTTA_HURT, and index 1
	/// is HitComment1. The fail list and the separate hit fields therefore draw on the same names
	/// through separate constructor calls.
	/// </summary>
	public static readonly List<VOController.sVOInfo> FAIL_JUMP = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "HitComment3", false, false, 180.0f ),
		new VOController.sVOInfo( "HitComment1", false, false, 180.0f ),
	};

	/// <summary>
	/// Has the same shape as FAIL_JUMP, with HitComment2 in place of HitComment1. Index 0 is built
	/// the same way, as HitComment3 with 180.0f, in both lists.
	/// </summary>
	public static readonly List<VOController.sVOInfo> FAIL_SLIDE = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "HitComment3", false, false, 180.0f ),
		new VOController.sVOInfo( "HitComment2", false, false, 180.0f ),
	};

	// If the player keeps on succeeding to finish the level or got up to the top speed.
	public static readonly List<VOController.sVOInfo> SUCCESS_JUMP = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "SucceedJump1", false, false, 60f ),
		new VOController.sVOInfo( "SucceedJump2", false, false, 60f ),
		new VOController.sVOInfo( "SucceedJump3", false, false, 60f ),
	};

	/// <summary>
	/// Three entries passing false, false and 60f, matching SUCCESS_JUMP entry for entry except
	/// that the names say Slide.
	/// </summary>
	public static readonly List<VOController.sVOInfo> SUCCESS_SLIDE = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "SucceedSlide1", false, false, 60f ),
		new VOController.sVOInfo( "SucceedSlide2", false, false, 60f ),
		new VOController.sVOInfo( "SucceedSlide3", false, false, 60f ),
	};
	
	// If the player doesn't throw the next arrow after the previous one.
	public static readonly VOController.sVOInfo ARCHERY_INACTIVITY = new VOController.sVOInfo( "NotThrowingArrow", true );
	
	// If the player just keeps Wild Mivilin in the position for a gunshot.
	public static readonly VOController.sVOInfo ARCHERY_NO_AIMING = new VOController.sVOInfo( "NotGoingUpDown", true );
	
	/// <summary>
	/// These three fields repeat, one by one, the entries of ARCHERY_ARROW_RESULT[-1] with the same
	/// arguments. They are separate constructor calls, so editing a name in one place does not
	/// change the other.
	/// </summary>
	public static readonly VOController.sVOInfo ARCHERY_MISSING_TARGET_1 = new VOController.sVOInfo( "MissingTarget1", false, false, 60.0f );
	public static readonly VOController.sVOInfo ARCHERY_MISSING_TARGET_2 = new VOController.sVOInfo( "MissingTarget2", false, false, 60.0f );
	public static readonly VOController.sVOInfo ARCHERY_MISSING_TARGET_3 = new VOController.sVOInfo( "MissingTarget3", false, false, 60.0f );
	
	/// <summary>
	/// Keyed by an int result, where the existing comment marks -1 as a miss. The other keys are 0,
	/// 3 and 4, so results 1 and 2, or anything above 4, find no list and the indexer would throw
	/// KeyNotFoundException. Key 0 holds a single entry, keys -1 and 3 hold three entries each in
	/// the 60.0f form, and key 4 holds three name-only BullsEye entries. For example,
	/// ARCHERY_ARROW_RESULT[3][0] gives the 40Points1 entry.
	/// </summary>
	public static readonly Dictionary<int, List<VOController.sVOInfo>> ARCHERY_ARROW_RESULT = new Dictionary<int, List<VOController.sVOInfo>>
	{
		// Missed
		{ -1, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "MissingTarget1", false, false, 60.0f ),
				new VOController.sVOInfo( "MissingTarget2", false, false, 60.0f ),
				new VOController.sVOInfo( "MissingTarget3", false, false, 60.0f )
			} },
		{ 0, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "10Points1", false, false, 60.0f ),
			} },
		{ 3, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "40Points1", false, false, 60.0f ),
				new VOController.sVOInfo( "40Points2", false, false, 60.0f ),
				new VOController.sVOInfo( "40Points3", false, false, 60.0f ),
			} },
		{ 4, new List<VOController.sVOInfo>
			{
				new VOController.sVOInfo( "BullsEye1" ),
				new VOController.sVOInfo( "BullsEye2" ),
				new VOController.sVOInfo( "BullsEye3" ),
			} },
	};
	
	// If the player doesn't hit the speed button.
	public static readonly List<VOController.sVOInfo> SKI_INACTIVITY = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "NotHittingSpeedButton1", false ),
		new VOController.sVOInfo( "NotHittingSpeedButton2", false ),
	};

	// If the player is not tilting this phone to move the Mivilin.
	public static readonly VOController.sVOInfo SKI_NOT_TILTING = new VOController.sVOInfo( "NotBankingDevice" );

	// If the Mivilin is up for top speed.
	public static readonly List<VOController.sVOInfo> SKI_TOP_SPEED = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "TopSpeed1" ),
		new VOController.sVOInfo( "TopSpeed2" ),
		new VOController.sVOInfo( "TopSpeed3" ),
	};

	// When the player missed a basket in any way. (Basically a Fail Comment, but for Basketball)
	public static readonly List<VOController.sVOInfo> MISS_BASKET = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "BasketMissing1" ),
		new VOController.sVOInfo( "BasketMissing2" ),
		new VOController.sVOInfo( "BasketMissing3" ),
	};

	// When the player made a perfect throw (basket without touching the ring).
	public static readonly List<VOController.sVOInfo> SWISH = new List<VOController.sVOInfo> 
	{
		new VOController.sVOInfo( "PerfectThrow1" ),
		new VOController.sVOInfo( "PerfectThrow2" ),
		new VOController.sVOInfo( "PerfectThrow3" ),
	};

	// When the player made a success basket by letting the ball hit the board.
	public static readonly List<VOController.sVOInfo> OFF_THE_WALL_SWISH = new List<VOController.sVOInfo> 
	{
		new VOController.sVOInfo( "WallReboundBasket1" ),
		new VOController.sVOInfo( "WallReboundBasket3" ),
	};

	// If the player doesn't swipe.
	public static readonly VOController.sVOInfo BASKETBALL_INACTIVITY = new VOController.sVOInfo( "NotSwipping", false );

	// If the player does not perform the flip.
	public static readonly VOController.sVOInfo JUMP_INACTIVITY = new VOController.sVOInfo( "NotHittingFlipButton", false );

	// When the player succeeds in 3 flips (correct button hit) in a row.
	public static readonly List<VOController.sVOInfo> THREE_GOOD_JUMPS = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "GoingHigher1" ),
		new VOController.sVOInfo( "GoingHigher2" ),
		new VOController.sVOInfo( "GoingHigher3" ),
	};

	// When the player succeeds in 4 flips (correct button hit) in a row.
	public static readonly List<VOController.sVOInfo> FOUR_CONSECUTIVE_FLIPS = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "FlipsInRow1" ),
		new VOController.sVOInfo( "FlipsInRow2" ),
		new VOController.sVOInfo( "FlipsInRow3" ),
	};

	// When the player missed flip or hit the button on the opposite direction.
	public static readonly List<VOController.sVOInfo> BAD_JUMP = new List<VOController.sVOInfo>
	{
		new VOController.sVOInfo( "FallBack1" ),
		new VOController.sVOInfo( "FallBack2" ),
		new VOController.sVOInfo( "FallBack3" ),
	};
}
