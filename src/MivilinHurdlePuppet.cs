using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The runner's puppet: passes the events of its clips on to the states that listen, and plays the footsteps.
/// </summary>
public class MivilinHurdlePuppet : MonoBehaviour
{
	/// <summary>
	/// A listener of a clip event.
	/// </summary>
	public delegate void OnAnimationEvent();

	/// <summary>
	/// The jump's take-off clip ended.
	/// </summary>
	public OnAnimationEvent m_OnJumpStartCompleted;

	/// <summary>
	/// The fall clip after hitting an obstacle ended.
	/// </summary>
	public OnAnimationEvent m_OnSlideFailStartCompleted;

	/// <summary>
	/// The getting-up clip after the fall ended.
	/// </summary>
	public OnAnimationEvent m_OnSlideFailEndCompleted;

	[SerializeField]
	private List<AudioClip> m_RandomFootstepSFX;

	/// <summary>
	/// Plays a footstep; also a clip event of the run cycle.
	/// </summary>
	public void OnFootstep()
	{
		AudioManager.Instance.PlaySFX(m_RandomFootstepSFX);
	}

	// Clip events.
	private void OnJumpStartCompleted()
	{
		if (m_OnJumpStartCompleted != null)
		{
			m_OnJumpStartCompleted();
		}
	}

	private void OnSlideFailStartCompleted()
	{
		if (m_OnSlideFailStartCompleted != null)
		{
			m_OnSlideFailStartCompleted();
		}
	}

	private void OnSlideFailEndCompleted()
	{
		if (m_OnSlideFailEndCompleted != null)
		{
			m_OnSlideFailEndCompleted();
		}
	}
}
