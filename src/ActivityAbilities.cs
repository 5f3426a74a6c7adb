using System.Collections.Generic;

/// <summary>
/// What a skill level gives in each activity: for each activity, skill and value key, the value
/// at levels 1 to 5.
/// </summary>
public class ActivityAbilities
{
	/// <summary>
	/// Values per activity, skill and key; index 0 is level 1. Heights are in game metres,
	/// speeds in game metres per second, basketball SPEED is the ball recharge time in seconds.
	/// </summary>
	private static readonly Dictionary<GameEnums.eActivity, Dictionary<GameEnums.eSkillName, Dictionary<string, float[]>>> ABILITIES = new Dictionary<GameEnums.eActivity, Dictionary<GameEnums.eSkillName, Dictionary<string, float[]>>>
	{
		{ GameEnums.eActivity.BASKETBALL, new Dictionary<GameEnums.eSkillName, Dictionary<string, float[]>>
			{
				{ GameEnums.eSkillName.SPEED, new Dictionary<string, float[]>
					{
						{ "SPEED",			new float[] { 1.2f, 1.05f, 0.9f, 0.75f, 0.6f } },
					} },
			} },
		{ GameEnums.eActivity.JUMP, new Dictionary<GameEnums.eSkillName, Dictionary<string, float[]>>
			{
				{ GameEnums.eSkillName.JUMP, new Dictionary<string, float[]>
					{
						{ "NORMAL_HEIGHT",	new float[] { 4f, 4.5f, 5f, 5.5f, 6f } },
						{ "TOP_HEIGHT",		new float[] { 8f, 9f, 10f, 11f, 12f } },
					} },
				{ GameEnums.eSkillName.AGILITY, new Dictionary<string, float[]>
					{
						{ "FLIPS",			new float[] { 1f, 1.25f, 1.5f, 1.75f, 2f } },
					} },
			} },
		{ GameEnums.eActivity.SKI, new Dictionary<GameEnums.eSkillName, Dictionary<string, float[]>>
			{
				{ GameEnums.eSkillName.SPEED, new Dictionary<string, float[]>
					{
						{ "PUSH_SPEED",		new float[] { 1f, 1.5f, 2f, 2.5f, 3f } },
					} },
			} },
		{ GameEnums.eActivity.SPRINT, new Dictionary<GameEnums.eSkillName, Dictionary<string, float[]>>
			{
				{ GameEnums.eSkillName.SPEED, new Dictionary<string, float[]>
					{
						{ "NORMAL_SPEED",	new float[] { 3f, 3.5f, 4f, 4.5f, 5f } },
						{ "FULL_SPEED",		new float[] { 8f, 8.5f, 9f, 9.5f, 10f } },
						{ "MAX_BOOST",		new float[] { 2f, 2.5f, 3f, 3.5f, 4f } },
					} },
			} },
		{ GameEnums.eActivity.HURDLE, new Dictionary<GameEnums.eSkillName, Dictionary<string, float[]>>
			{
				{ GameEnums.eSkillName.SPEED, new Dictionary<string, float[]>
					{
						{ "NORMAL_SPEED",	new float[] { 3f, 3.5f, 4f, 4.5f, 5f } },
						{ "FULL_SPEED",		new float[] { 7f, 7.5f, 8f, 8.5f, 9f } },
						{ "MAX_BOOST",		new float[] { 2f, 2.5f, 3f, 3.5f, 4f } },
					} },
			} },
	};

	private static ActivityAbilities m_Instance = null;

	public static ActivityAbilities Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new ActivityAbilities();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The value for the current activity at the current character's level in the skill.
	/// </summary>
	public float GetCurrentAbilityValue(GameEnums.eSkillName skill, string key)
	{
		int level = CharacterSkills.Instance.GetCharacterSkills(ActivityManager.Instance.CurrentCharacter).m_Data[skill];
		return GetAbilityValue(ActivityManager.Instance.CurrentActivity, skill, level, key);
	}

	/// <summary>
	/// The value of the key for the skill level (1 to 5) in the activity.
	/// </summary>
	public float GetAbilityValue(GameEnums.eActivity activity, GameEnums.eSkillName skill, int level, string key)
	{
		return ABILITIES[activity][skill][key][level - 1];
	}
}
