/*
 * Drives normal running. Each frame, the tap rate ratio is mapped onto the min-to-max speed range,
 * and the velocity is eased toward that target plus the current boost. The resulting speed ratio
 * chooses between stopping, super sprint and the run cycle, and scales the animation speed. Jump,
 * slide and collision inputs end the state with the matching next state, and boosts add up in the
 * context. A debug overlay shows speed and boost.
 */
using UnityEngine;

public class MivilinHurdleRunState : MivilinHurdleState
{
	private const float LOW_PASS_KERNEL_WIDTH_SECONDS = 0.3f;
	private const float ANIMATION_SPEED_FACTOR = 2.5f;
    private const float MAX_WALK_SPEED_RATIO = 0.7f;
	
	private void OnGUI()
	{
		if(!ToggleDebugButton.m_IsDebugOn)
		{
			return;
		}
		
		// Scales the fixed-size debug rect by the factor set on ToggleDebugButton.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, ToggleDebugButton.m_GuiScale);
		
		string message = string.Format("Speed: {0}\nBoost: {1}", m_MivilinHurdleContext.PhysicData.velocity.x.ToString("0.0"), m_MivilinHurdleContext.CurrentBoost.ToString("0.0"));
		
		GUI.TextArea(new Rect(0, 100, 100, 100), message);
	}
	
	public MivilinHurdleRunState() 
	{}
	
	public override void OnBegin()
	{
		base.OnBegin();
		
		m_MivilinHurdleContext.m_MivilinPuppet.animation.CrossFade("run_cycle", 1);
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
	}
	
	public override void UpdateState()
	{
		base.UpdateState();
		
		// Update speed.
		if(m_MivilinHurdleContext.m_TapRatio.TapRateRatio != -1)
		{
			// With min 2, max 6 and a ratio of 0.5, the target is 2 + 0.5 × 4 = 4.
			m_MivilinHurdleContext.m_TargetVelocity.x = m_MivilinHurdleContext.MivilinMinSpeed + m_MivilinHurdleContext.m_TapRatio.TapRateRatio * (m_MivilinHurdleContext.MivilinMaxSpeed - m_MivilinHurdleContext.MivilinMinSpeed);
		}
		else
		{
			m_MivilinHurdleContext.m_TargetVelocity.x = 0;
		}

        // Lerp between targe-velocity and current velocity.
		m_MivilinHurdleContext.PhysicData.velocity = Vector3.Lerp(m_MivilinHurdleContext.PhysicData.velocity, 
		                                                        (m_MivilinHurdleContext.m_TargetVelocity + new Vector3(m_MivilinHurdleContext.CurrentBoost, 0, 0)), 
		                                                        Time.deltaTime / LOW_PASS_KERNEL_WIDTH_SECONDS);
		// Next state?
		float speedRatio = m_MivilinHurdleContext.PhysicData.velocity.x / m_MivilinHurdleContext.MivilinMaxSpeed;
		
		// The state ends only with no tapping and speed at or below 20 percent of the maximum. It
		// then goes to finish after the race, or back to prepare otherwise.
		if(m_MivilinHurdleContext.m_TargetVelocity.x == 0 && speedRatio <= 0.2f)
		{
			// Stop or idle.
			if(m_MivilinHurdleContext.IsRaceOver) { m_NextState = eMivilinHurdleStateId.FINISH_STATE; }
			else 								{ m_NextState = eMivilinHurdleStateId.PREPARE_STATE; }
			
			m_IsDone    = true;
		}
		else if(speedRatio > 1f)
		{
			// Super run.
			if(!m_MivilinHurdleContext.m_MivilinPuppet.animation.IsPlaying("super sprint"))
			{
				m_MivilinHurdleContext.m_MivilinPuppet.animation.CrossFade("super sprint", 0.1f);	
			}
			m_MivilinHurdleContext.m_MivilinPuppet.animation["super sprint"].normalizedSpeed = speedRatio;
		}
		else
		{
			if(!m_MivilinHurdleContext.m_MivilinPuppet.animation.IsPlaying("run_cycle"))
			{
				m_MivilinHurdleContext.m_MivilinPuppet.animation.CrossFade("run_cycle", 0.1f);	
			}
			// A ratio of 0.4 gives run_cycle a normalized speed of 1.0.
			m_MivilinHurdleContext.m_MivilinPuppet.animation["run_cycle"].normalizedSpeed = speedRatio * ANIMATION_SPEED_FACTOR;
		}
	}
	
	public override string GetNextStateId()
	{
		return m_NextState;
	}
	
	public override void OnJump()
	{
		base.OnJump();
		
		m_IsDone    = true;
		m_NextState = eMivilinHurdleStateId.JUMP_STATE;
	}
	
	public override void OnSlide()
	{
		base.OnSlide();
		
		m_IsDone    = true;
		m_NextState = eMivilinHurdleStateId.SLIDE_STATE;
	}
	
	public override void OnBoost()
	{
		base.OnBoost();
		// Each call adds a full MaxBoost on top of whatever boost remains.
		m_MivilinHurdleContext.CurrentBoost += m_MivilinHurdleContext.MaxBoost;
	}
	
	public override void OnCollision()
	{
		base.OnCollision();
		
		m_IsDone    = true;
		// JUMP hurdles lead to the jump penalty, and any other hurdle type leads to the run
		// penalty.
		m_NextState = m_MivilinHurdleContext.CurrentHurdleType == Hurdle.eHurdleType.JUMP ? eMivilinHurdleStateId.JUMPPENALTY_STATE : eMivilinHurdleStateId.RUNPENALTY_STATE;
	}
}
