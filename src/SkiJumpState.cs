using UnityEngine;

/// <summary>
/// The skier leaves the ramp's end with the jump animation: a press while it plays springs him
/// up, the more the sooner. He flies once it ends.
/// </summary>
public class SkiJumpState : SkiState
{
	/// <summary>
	/// The upward speed of a press right at the ramp's end, in game metres per second.
	/// </summary>
	private const float JUMP_SPEED = 6f;

	private float m_Time;

	private bool m_HasJumped;

	public override void OnBegin()
	{
		base.OnBegin();
		m_Time = 0f;
		m_HasJumped = false;
		m_SkiContext.m_SkiPuppet.PlayJumpAnimation();
	}

	public override void UpdateState()
	{
		base.UpdateState();
		m_Time += Time.deltaTime;
		m_SkiContext.Move(true, Vector3.zero);
		m_IsDone = !m_SkiContext.m_SkiPuppet.IsPlayingJumpAnimation();
	}

	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);
		if (m_IsRunning && !m_HasJumped && m_SkiContext.m_SpeedButton.IsDown(subject, args))
		{
			m_HasJumped = true;
			m_SkiContext.m_PhysicsData.velocity.y += JUMP_SPEED * (1f - m_Time / m_SkiContext.m_SkiPuppet.JumpAnimationLength());
		}
	}

	public override string GetNextStateId()
	{
		return eSkiStateId.FLYING_STATE;
	}
}
