using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks the font a text shows in the current language: languages whose letters the game's own
/// fonts lack have a replacement font (a resource) and size for each of those fonts.
/// </summary>
public class LocalizedFontController
{
	private struct FontReplacement
	{
		public string m_ResourcePath;
		public float m_Size;

		public FontReplacement(string resourcePath, float size)
		{
			m_ResourcePath = resourcePath;
			m_Size = size;
		}
	}

	/// <summary>
	/// Replacements per language and original font name.
	/// </summary>
	private static readonly Dictionary<string, Dictionary<string, FontReplacement>> REPLACEMENTS = new Dictionary<string, Dictionary<string, FontReplacement>>
	{
		{ "ru", new Dictionary<string, FontReplacement>
			{
				{ "AnimatedFont", new FontReplacement("Fonts/AnimatedFont_ru", 48f) },
			} },
	};

	private static LocalizedFontController m_Instance = null;

	public static LocalizedFontController Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new LocalizedFontController();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The replacement of the font in the current language; without one, the data holds no font.
	/// </summary>
	public LocalizedFontData GetLocalizedFontData(Font initialFont)
	{
		LocalizedFontData data = new LocalizedFontData();
		Dictionary<string, FontReplacement> fonts;
		FontReplacement replacement;
		if (REPLACEMENTS.TryGetValue(LocalizationManager.Instance.Language, out fonts) && fonts.TryGetValue(initialFont.name, out replacement))
		{
			data.m_LocalizedFont = Resources.Load(replacement.m_ResourcePath) as Font;
			data.m_LocalizedFontSize = replacement.m_Size;
		}
		return data;
	}
}
