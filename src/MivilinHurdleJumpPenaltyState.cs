using UnityEngine;

/// <summary>
/// Penalty after tripping on an obstacle: the runner stumbles at a crawl for a second, then runs again or finishes.
/// </summary>
public class MivilinHurdleJumpPenaltyState : MivilinHurdleState
{
	private const float STUMBLE_DURATION = 1f;
	private const float STUMBLE_SPEED_PERCENT = 0.5f;
	private Timer m_StumbleTimer = new Timer(STUMBLE_DURATION);

	protected override void Start()
	{
		base.Start();

		m_StumbleTimer.IsHandlingPauseManager = true;
		m_StumbleTimer.m_OnDone = ()=>{
			m_IsDone = true;
		};
	}

	public override void OnBegin()
	{
		base.OnBegin();

		m_StumbleTimer.Start();
		m_MivilinHurdleContext.m_MivilinPuppet.animation.Play("jump_lose");
		AudioManager.Instance.PlaySFX(m_MivilinHurdleContext.m_RandomBodyFallSFX);
	}

	public override void UpdateState()
	{
		base.UpdateState();

		m_StumbleTimer.Update();
		m_MivilinHurdleContext.PhysicData.velocity.x = m_MivilinHurdleContext.MivilinMinSpeed * STUMBLE_SPEED_PERCENT;
	}

	public override string GetNextStateId()
	{
		if(m_MivilinHurdleContext.IsRaceOver) { return eMivilinHurdleStateId.FINISH_STATE; }
		else 								{ return eMivilinHurdleStateId.RUN_STATE; 	}
	}
}
