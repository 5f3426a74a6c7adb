using UnityEngine;

/// <summary>
/// The leaderboard icon of a pack: the player's rank in a container that can be hidden.
/// </summary>
public class LeaderboardIcon : MonoBehaviour
{
	/// <summary>
	/// Holds the rank's display.
	/// </summary>
	public GameObject m_PositionContainer;

	/// <summary>
	/// The text showing the rank.
	/// </summary>
	public TextMesh m_PositionText;

	/// <summary>
	/// Shows a rank.
	/// </summary>
	public void SetPosition(int position)
	{
		m_PositionText.text = position.ToString();
	}
}
