using UnityEngine;

/// <summary>
/// A store pack entry whose buy button sits on its left or right side.
/// </summary>
public class CustomPackController : PackController
{
	/// <summary>
	/// Whether the button is on the left side.
	/// </summary>
	public bool m_ButtonOnLeft;

	/// <summary>
	/// The buy button, placed sideways from the entry's centre.
	/// </summary>
	public Transform m_Button;

	/// <summary>
	/// Moves the button to the other side.
	/// </summary>
	public void SwapButton()
	{
		m_ButtonOnLeft = !m_ButtonOnLeft;
		Vector3 position = m_Button.localPosition;
		position.x = -position.x;
		m_Button.localPosition = position;
	}
}
