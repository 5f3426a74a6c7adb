using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A sprite that shows one of the named frames of its sprite sheet.
/// </summary>
public class BudgeSprite : MonoBehaviour
{
	/// <summary>
	/// The names of the sheet's frames; a frame's id is its index.
	/// </summary>
	public List<string> m_SpriteNames = new List<string>();

	[SerializeField]
	private int m_SpriteId;

	/// <summary>
	/// The id of the frame shown.
	/// </summary>
	public int SpriteId
	{
		get { return m_SpriteId; }
		set { m_SpriteId = value; }
	}

	/// <summary>
	/// The id of a frame by name, -1 when the sheet has no such frame.
	/// </summary>
	public int GetSpriteIdFromName(string spriteName)
	{
		return m_SpriteNames.IndexOf(spriteName);
	}

	/// <summary>
	/// Shows the frame of that name.
	/// </summary>
	public void SwitchSprite(string spriteName)
	{
		SpriteId = GetSpriteIdFromName(spriteName);
	}
}
