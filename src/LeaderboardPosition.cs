using UnityEngine;

/// <summary>
/// Shows a leaderboard rank as a number, or nothing.
/// </summary>
public class LeaderboardPosition : MonoBehaviour
{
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

	/// <summary>
	/// Shows no rank.
	/// </summary>
	public void ResetPosition()
	{
		m_PositionText.text = string.Empty;
	}
}
