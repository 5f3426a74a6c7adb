using UnityEngine;

/// <summary>
/// Hint animations showing the player how to drag: hand hints played by name on this object, and an
/// arrow hint object shown while it plays.
/// </summary>
public class DragArrowHint : MonoBehaviour
{
	/// <summary>
	/// The arrow hint, with its own animation.
	/// </summary>
	public GameObject m_ArrowHint;

	/// <summary>
	/// Plays the hand hint animation of that name.
	/// </summary>
	public void PlayHint(string animationName)
	{
		animation.Play(animationName);
	}

	/// <summary>
	/// Stops the hand hint animation of that name when it plays.
	/// </summary>
	public void StopHint(string animationName)
	{
		if (animation.IsPlaying(animationName))
		{
			animation.Stop();
		}
	}

	/// <summary>
	/// Shows the arrow hint and plays its animation.
	/// </summary>
	public void PlayArrowHint()
	{
		m_ArrowHint.SetActive(true);
		m_ArrowHint.animation.Play();
	}

	/// <summary>
	/// Hides the arrow hint.
	/// </summary>
	public void StopArrowHint()
	{
		m_ArrowHint.SetActive(false);
	}
}
