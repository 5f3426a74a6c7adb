using System.Collections.Generic;

/// <summary>
/// Tuning values of the game by name; a value missing from the table gives the caller's default.
/// </summary>
public class ConfigurationManager
{
	/// <summary>
	/// The values. Track lengths are in game metres, boost show times in seconds.
	/// </summary>
	private static readonly Dictionary<string, object> VALUES = new Dictionary<string, object>
	{
		{ "SprintBronzeTrackLength",			40f },
		{ "SprintTrackLength",					60f },
		{ "SprintBronzeBoostShowTime",			3f },
		{ "SprintSilverBoostShowTime",			2.5f },
		{ "SprintGoldBoostShowTime",			2f },
		{ "SprintLeaderboardBoostShowTime",		1.5f },
		{ "ShowTutorialVideoBeforeStore",		true },
	};

	private static ConfigurationManager m_Instance = null;

	public static ConfigurationManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new ConfigurationManager();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The number under the key, or defaultValue when there is none.
	/// </summary>
	public float GetFloatValue(string key, float defaultValue)
	{
		object value;
		return VALUES.TryGetValue(key, out value) ? (float)value : defaultValue;
	}

	/// <summary>
	/// The flag under the key, or defaultValue when there is none.
	/// </summary>
	public bool GetBoolValue(string key, bool defaultValue)
	{
		object value;
		return VALUES.TryGetValue(key, out value) ? (bool)value : defaultValue;
	}
}
