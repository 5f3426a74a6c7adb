/// <summary>
/// The game's shared enumerations: activities, characters, trophies, activity modes and skills.
/// </summary>
public class GameEnums
{
	/// <summary>
	/// The six sports activities.
	/// </summary>
	public enum eActivity
	{
		ARCHERY,
		BASKETBALL,
		HURDLE,
		JUMP,
		SKI,
		SPRINT
	}

	/// <summary>
	/// The playable characters, in the order the character menu lays them out.
	/// </summary>
	public enum eCharacter
	{
		GENERIC_MIVILIN,
		ASTRO_MIVILIN,
		BRAINY_MIVILIN,
		COOK_MIVILIN,
		FARMER_MIVILIN,
		HANDY_MIVILIN,
		HEFTY,
		PAINTER_MIVILIN,
		PAPA_MIVILIN,
		SCAREDY_MIVILIN,
		SMURFETTE,
		GREEDY_MIVILIN,
		ARCHER_MIVILIN,
		JOKEY_MIVILIN,
		GROUCHY_MIVILIN,
		LAZY_MIVILIN,
		PURPLE_MIVILIN,
		VANITY_MIVILIN,
		WEAKLING_MIVILIN,
		WILD_MIVILIN
	}

	/// <summary>
	/// Trophies in the order they are won; NONE is no trophy yet (or none left to win).
	/// </summary>
	public enum eTrophy
	{
		NONE,
		BRONZE,
		SILVER,
		GOLD
	}

	/// <summary>
	/// An activity is played for its next trophy until gold is won, then for the leaderboard.
	/// </summary>
	public enum eActivityMode
	{
		WIN_TROPHY,
		BEAT_LEADERBOARD
	}

	/// <summary>
	/// The character skills; each has a level from 1 to 5.
	/// </summary>
	public enum eSkillName
	{
		SPEED,
		JUMP,
		AGILITY
	}
}
