using System.Collections.Generic;

/// <summary>
/// The game's texts in each language; a key without a text in the current language shows as is.
/// </summary>
public class LocalizationManager
{
	/// <summary>
	/// Texts per language and key.
	/// </summary>
	private static readonly Dictionary<string, Dictionary<string, string>> STRINGS = new Dictionary<string, Dictionary<string, string>>
	{
		{ "en", new Dictionary<string, string>
			{
				{ "WALL_BOUNCE",		"Wall bounce!" },
				{ "COMBO_MOVE",			"Combo" },
				{ "ARCHERY_TITLE",		"Archery" },
				{ "BASKETBALL_TITLE",	"Basketball" },
				{ "HURDLE_TITLE",		"Hurdles" },
				{ "JUMP_TITLE",			"Trampoline" },
				{ "SKI_TITLE",			"Ski" },
				{ "SPRINT_TITLE",		"Sprint" },
			} },
		{ "ru", new Dictionary<string, string>
			{
				{ "WALL_BOUNCE",		"Отскок от стены!" },
				{ "COMBO_MOVE",			"Комбо" },
				{ "ARCHERY_TITLE",		"Стрельба из лука" },
				{ "BASKETBALL_TITLE",	"Баскетбол" },
				{ "HURDLE_TITLE",		"Барьеры" },
				{ "JUMP_TITLE",			"Батут" },
				{ "SKI_TITLE",			"Лыжи" },
				{ "SPRINT_TITLE",		"Спринт" },
			} },
	};

	private static LocalizationManager m_Instance = null;

	public static LocalizationManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new LocalizationManager();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The current language ("en" or "ru"); the host may set it.
	/// </summary>
	public string Language = "en";

	/// <summary>
	/// The text of the key in the current language, or the key itself when it has none.
	/// </summary>
	public string GetLocalizedString(string key)
	{
		string text;
		return STRINGS[Language].TryGetValue(key, out text) ? text : key;
	}
}
