using UnityEngine;

/// <summary>
/// The skier waits at the top: the first press of the speed button pushes off with the start
/// animation, and its push sends him down the ramp. The inactivity lines play while no press comes.
/// </summary>
public class SkiStartState : SkiState
{
	private const float INACTIVITY_TIME = 4f;

	private float m_IdleTime;

	private bool m_HasPushedOff;

	public override void OnBegin()
	{
		base.OnBegin();
		m_IdleTime = 0f;
		m_HasPushedOff = false;
	}

	public override void UpdateState()
	{
		base.UpdateState();
		if (!m_HasPushedOff && (m_IdleTime += Time.deltaTime) > INACTIVITY_TIME)
		{
			m_IdleTime = 0f;
			VOController.Instance.PlayShuffledVO(VOConstants.SKI_INACTIVITY);
		}
		m_IsDone = m_SkiContext.m_PhysicsData.velocity != Vector3.zero;
	}

	/// <summary>
	/// Presses after the first one hurry the start animation.
	/// </summary>
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);
		if (m_IsRunning && m_SkiContext.m_SpeedButton.IsDown(subject, args))
		{
			if (m_HasPushedOff)
			{
				m_SkiContext.m_SkiPuppet.PlayAccelerateAnimation(1f);
			}
			else
			{
				m_SkiContext.m_SkiPuppet.PlayStartAnimation(1f);
				m_HasPushedOff = true;
			}
		}
	}

	public override string GetNextStateId()
	{
		return eSkiStateId.RAMP_STATE;
	}
}
