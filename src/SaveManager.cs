using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// The player's progress, kept in a plain text save file of "key=value" lines: the trophy earned
/// in each activity ("Trophy.ARCHERY=SILVER"), the best score in each activity
/// ("BestScore.SPRINT=8.5"), the last character unlocked and the handedness of the controls.
/// </summary>
public class SaveManager
{
	private const string TROPHY_PREFIX = "Trophy.";
	private const string BEST_SCORE_PREFIX = "BestScore.";
	private const string LAST_MIVILIN_UNLOCKED_KEY = "LastMivilinUnlocked";
	private const string LEFT_HANDED_KEY = "UseLeftHandedControls";

	private static SaveManager m_Instance = null;
	private static string m_SavePath = "save.txt";

	private Dictionary<GameEnums.eActivity, GameEnums.eTrophy> m_EarnedTrophies = new Dictionary<GameEnums.eActivity, GameEnums.eTrophy>();
	private Dictionary<GameEnums.eActivity, float> m_BestScores = new Dictionary<GameEnums.eActivity, float>();
	private GameEnums.eCharacter m_LastMivilinUnlocked = GameEnums.eCharacter.GENERIC_MIVILIN;
	private bool m_UseLeftHandedControls = false;

	/// <summary>
	/// The save file. The host sets it; setting it drops the loaded save so the next use reads
	/// the new file.
	/// </summary>
	public static string SavePath
	{
		get { return m_SavePath; }
		set
		{
			m_SavePath = value;
			m_Instance = null;
		}
	}

	public static bool IsInstanceNull
	{
		get { return m_Instance == null; }
	}

	/// <summary>
	/// The save, read from SavePath on first use (empty when the file does not exist).
	/// </summary>
	public static SaveManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new SaveManager();
				m_Instance.Load();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The character unlocked last, which the character menu reveals; GENERIC_MIVILIN for none.
	/// Setting it writes the save.
	/// </summary>
	public GameEnums.eCharacter LastMivilinUnlocked
	{
		get { return m_LastMivilinUnlocked; }
		set
		{
			m_LastMivilinUnlocked = value;
			Save();
		}
	}

	public bool UseLeftHandedControls
	{
		get { return m_UseLeftHandedControls; }
	}

	/// <summary>
	/// The best trophy earned in the activity, NONE when none.
	/// </summary>
	public GameEnums.eTrophy GetEarnedTrophy(GameEnums.eActivity activity)
	{
		GameEnums.eTrophy trophy;
		return m_EarnedTrophies.TryGetValue(activity, out trophy) ? trophy : GameEnums.eTrophy.NONE;
	}

	/// <summary>
	/// The player's best score (or time) in the activity; false when the activity was never
	/// scored.
	/// </summary>
	public bool TryGetBestScore(GameEnums.eActivity activity, out float score)
	{
		return m_BestScores.TryGetValue(activity, out score);
	}

	/// <summary>
	/// Keeps the trophy earned in the activity and writes the save.
	/// </summary>
	public void SetEarnedTrophy(GameEnums.eActivity activity, GameEnums.eTrophy trophy)
	{
		m_EarnedTrophies[activity] = trophy;
		Save();
	}

	/// <summary>
	/// Keeps the player's best score (or time) in the activity and writes the save.
	/// </summary>
	public void SetBestScore(GameEnums.eActivity activity, float score)
	{
		m_BestScores[activity] = score;
		Save();
	}

	private void Load()
	{
		if (!File.Exists(m_SavePath))
		{
			return;
		}

		foreach (string line in File.ReadAllLines(m_SavePath))
		{
			int separator = line.IndexOf('=');
			if (separator < 0)
			{
				continue;
			}
			string key = line.Substring(0, separator).Trim();
			string value = line.Substring(separator + 1).Trim();

			if (key.StartsWith(TROPHY_PREFIX))
			{
				m_EarnedTrophies[ParseEnum<GameEnums.eActivity>(key.Substring(TROPHY_PREFIX.Length))] = ParseEnum<GameEnums.eTrophy>(value);
			}
			else if (key.StartsWith(BEST_SCORE_PREFIX))
			{
				m_BestScores[ParseEnum<GameEnums.eActivity>(key.Substring(BEST_SCORE_PREFIX.Length))] = float.Parse(value, CultureInfo.InvariantCulture);
			}
			else if (key == LAST_MIVILIN_UNLOCKED_KEY)
			{
				m_LastMivilinUnlocked = ParseEnum<GameEnums.eCharacter>(value);
			}
			else if (key == LEFT_HANDED_KEY)
			{
				m_UseLeftHandedControls = bool.Parse(value);
			}
		}
	}

	private void Save()
	{
		List<string> lines = new List<string>();
		lines.Add(LAST_MIVILIN_UNLOCKED_KEY + "=" + m_LastMivilinUnlocked);
		lines.Add(LEFT_HANDED_KEY + "=" + m_UseLeftHandedControls);
		foreach (KeyValuePair<GameEnums.eActivity, GameEnums.eTrophy> trophy in m_EarnedTrophies)
		{
			lines.Add(TROPHY_PREFIX + trophy.Key + "=" + trophy.Value);
		}
		foreach (KeyValuePair<GameEnums.eActivity, float> score in m_BestScores)
		{
			lines.Add(BEST_SCORE_PREFIX + score.Key + "=" + score.Value.ToString(CultureInfo.InvariantCulture));
		}
		File.WriteAllLines(m_SavePath, lines);
	}

	private static T ParseEnum<T>(string value) where T : struct
	{
		return (T)Enum.Parse(typeof(T), value);
	}
}
