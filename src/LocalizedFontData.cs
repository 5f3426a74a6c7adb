using UnityEngine;

/// <summary>
/// The font that replaces a text's font in the current language, and the size to show it at.
/// No font means the text keeps its own.
/// </summary>
public class LocalizedFontData
{
	public Font m_LocalizedFont;
	public float m_LocalizedFontSize;
}
