/*
 * Runs the character's jump. On begin it sets an upward velocity for the context's jump height,
 * marks the character airborne, and plays jumpStart and a jump sound. When the puppet reports that
 * jumpStart is done, jump idle is sped up so it fills the remaining air time minus the landing
 * offset. Once that little air time remains, jump_end is cross-faded in. Landing leads to run or
 * finish, and a collision leads to the jump penalty.
 */
using UnityEngine;

public class MivilinHurdleJumpState : MivilinHurdleState
{
	private const float JUMP_ANIMATION_OFFSET = 0.3f;
	private const float JUMP_LANDING_ANIMATION_OFFSET = 0.25f;
	
	public MivilinHurdleJumpState() 
	{}
	
	public override void OnBegin()
	{
		base.OnBegin();
		
		/// Start jumping up.
		m_MivilinHurdleContext.PhysicData.velocity.y = PhysicsController.GetVelocityForHeight(m_MivilinHurdleContext.MivilinJumpHeight); 
		m_MivilinHurdleContext.IsOnGround = false;
		
		// Handle Animations.
		m_MivilinHurdleContext.m_HurdlePuppet.m_OnJumpStartCompleted += OnJumpStartCompleted;
		m_MivilinHurdleContext.m_MivilinPuppet.animation.Play("jumpStart");

		// Handle SFX.
		AudioManager.Instance.PlaySFX(m_MivilinHurdleContext.m_RandomJumpSFX);
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
		
		// Remove subscription from animations.
		m_MivilinHurdleContext.m_HurdlePuppet.m_OnJumpStartCompleted -= OnJumpStartCompleted;
	}
	
	public override void UpdateState()
	{
		base.UpdateState();
		
		// Landing on the ground.
		if(m_MivilinHurdleContext.IsOnGround)
		{
			// Next state
			if(m_MivilinHurdleContext.IsRaceOver) { m_NextState = eMivilinHurdleStateId.FINISH_STATE; }
			else 								   { m_NextState = eMivilinHurdleStateId.RUN_STATE;  	  }
			
			// A footstep is triggered on the landing frame.
			m_MivilinHurdleContext.m_HurdlePuppet.OnFootstep();
			
			m_IsDone = true;
		}
		// Mivilin in the air.
		else
		{
			// Air time is computed from the container's height, converted with ToMivilinMeter, and
			// the current vertical velocity.
			float airTime = PhysicsController.AirTime(PhysicsController.ToMivilinMeter(m_MivilinHurdleContext.m_MivilinContainer.transform.localPosition.y), m_MivilinHurdleContext.PhysicData.velocity.y, 0f);
			// The IsPlaying check keeps the cross-fade from restarting every frame during the last
			// 0.25 s of flight.
			if(airTime <= JUMP_LANDING_ANIMATION_OFFSET && !m_MivilinHurdleContext.m_MivilinPuppet.animation.IsPlaying("jump_end"))
			{
				m_MivilinHurdleContext.m_MivilinPuppet.animation.CrossFade("jump_end", 0.1f);
			}
		}
	}
	
	public override string GetNextStateId()
	{
		return m_NextState;
	}
	
	public override void OnCollision()
	{
		base.OnCollision();
		
		// Next state
		m_IsDone    = true;
		m_NextState = eMivilinHurdleStateId.JUMPPENALTY_STATE;
	}
	
	public void OnJumpStartCompleted()
	{
		float airTime = PhysicsController.AirTime(PhysicsController.ToMivilinMeter(m_MivilinHurdleContext.m_MivilinContainer.transform.localPosition.y), m_MivilinHurdleContext.PhysicData.velocity.y, 0f);
		airTime -= JUMP_LANDING_ANIMATION_OFFSET;
		
		// The speed is the clip length over the time left. For example, a 1 s clip with 0.75 s of
		// air time gets 0.75 - 0.25 = 0.5 s and plays at speed 2.
		m_MivilinHurdleContext.m_MivilinPuppet.animation["jump idle"].speed = m_MivilinHurdleContext.m_MivilinPuppet.animation["jump idle"].length / airTime;
		m_MivilinHurdleContext.m_MivilinPuppet.animation.Play("jump idle");
	}
}
