/*
 * Holds a fixed table of each character's speed, jump and agility levels and hands out entries by
 * character through one lazily made instance. The table is static, so every instance reads the
 * same entries.
 */
using System.Collections.Generic;

/// <summary>
/// The skill levels (1 to 5) of each character.
/// </summary>
public class CharacterSkills
{
	/// <summary>
	/// One character's level in each skill.
	/// </summary>
	public class SkillSet
	{
		public Dictionary<GameEnums.eSkillName, int> m_Data;

		/// <summary>
		/// The dictionary always holds exactly the three skill keys, so a lookup by any of them
		/// finds a level.
		/// </summary>
		public SkillSet(int speed, int jump, int agility)
		{
			m_Data = new Dictionary<GameEnums.eSkillName, int>
			{
				{ GameEnums.eSkillName.SPEED, speed },
				{ GameEnums.eSkillName.JUMP, jump },
				{ GameEnums.eSkillName.AGILITY, agility },
			};
		}
	}

	/// <summary>
	/// Levels per character: speed, jump, agility.
	/// </summary>
	private static readonly Dictionary<GameEnums.eCharacter, SkillSet> SKILLS = new Dictionary<GameEnums.eCharacter, SkillSet>
	{
		{ GameEnums.eCharacter.GENERIC_MIVILIN,		new SkillSet(2, 2, 2) },
		{ GameEnums.eCharacter.ASTRO_MIVILIN,		new SkillSet(3, 5, 3) },
		{ GameEnums.eCharacter.BRAINY_MIVILIN,		new SkillSet(2, 2, 5) },
		{ GameEnums.eCharacter.COOK_MIVILIN,		new SkillSet(2, 3, 3) },
		{ GameEnums.eCharacter.FARMER_MIVILIN,		new SkillSet(3, 3, 2) },
		{ GameEnums.eCharacter.HANDY_MIVILIN,		new SkillSet(3, 2, 4) },
		{ GameEnums.eCharacter.HEFTY,				new SkillSet(5, 3, 1) },
		{ GameEnums.eCharacter.PAINTER_MIVILIN,		new SkillSet(2, 3, 4) },
		{ GameEnums.eCharacter.PAPA_MIVILIN,		new SkillSet(1, 1, 3) },
		{ GameEnums.eCharacter.SCAREDY_MIVILIN,		new SkillSet(4, 3, 2) },
		{ GameEnums.eCharacter.SMURFETTE,			new SkillSet(4, 4, 4) },
		{ GameEnums.eCharacter.GREEDY_MIVILIN,		new SkillSet(3, 4, 3) },
		{ GameEnums.eCharacter.ARCHER_MIVILIN,		new SkillSet(3, 2, 5) },
		{ GameEnums.eCharacter.JOKEY_MIVILIN,		new SkillSet(4, 4, 3) },
		{ GameEnums.eCharacter.GROUCHY_MIVILIN,		new SkillSet(2, 2, 1) },
		{ GameEnums.eCharacter.LAZY_MIVILIN,		new SkillSet(1, 2, 2) },
		{ GameEnums.eCharacter.PURPLE_MIVILIN,		new SkillSet(4, 5, 4) },
		{ GameEnums.eCharacter.VANITY_MIVILIN,		new SkillSet(3, 3, 3) },
		{ GameEnums.eCharacter.WEAKLING_MIVILIN,	new SkillSet(2, 1, 3) },
		{ GameEnums.eCharacter.WILD_MIVILIN,		new SkillSet(5, 4, 2) },
	};

	private static CharacterSkills m_Instance = null;

	/// <summary>
	/// The instance is created on the first read and reused after that. It holds no data of its
	/// own; everything is in the static table.
	/// </summary>
	public static CharacterSkills Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new CharacterSkills();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The character's skill levels.
	/// </summary>
	public SkillSet GetCharacterSkills(GameEnums.eCharacter character)
	{
		// Indexing throws KeyNotFoundException for a character missing from the table. The
		// SkillSet returned is the shared one, so changing its m_Data changes that character's
		// levels for every later caller.
		return SKILLS[character];
	}
}
