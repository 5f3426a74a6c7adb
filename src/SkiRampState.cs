using UnityEngine;

/// <summary>
/// The skier rides down the ramp, sped up by gravity along its slope and by a push at each press
/// of the speed button, until he reaches its end.
/// </summary>
public class SkiRampState : SkiState
{
	private bool m_HasPlayedTopSpeed;

	public override void OnBegin()
	{
		base.OnBegin();
		m_SkiContext.m_SkiPuppet.PlayRampAnimation();
	}

	public override void UpdateState()
	{
		base.UpdateState();
		Vector3 direction = m_SkiContext.RampDirection;
		m_SkiContext.Move(false, direction * Vector3.Dot(Physics.gravity, direction));
		m_IsDone = Vector3.Dot(m_SkiContext.m_RampGenerator.m_EndPoint.position - m_SkiContext.Mivilin.transform.position, direction) <= 0f;
	}

	/// <summary>
	/// The top speed lines play once the pushes are at their fastest.
	/// </summary>
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);
		if (m_IsRunning && m_SkiContext.m_SpeedButton.IsDown(subject, args))
		{
			m_SkiContext.m_SkiPuppet.PlayAccelerateAnimation(1f);
			if (m_SkiContext.m_SkiPuppet.HasReachedTopAnimationSpeed && !m_HasPlayedTopSpeed)
			{
				m_HasPlayedTopSpeed = true;
				VOController.Instance.PlayShuffledVO(VOConstants.SKI_TOP_SPEED);
			}
		}
	}

	public override string GetNextStateId()
	{
		return eSkiStateId.JUMP_STATE;
	}
}
