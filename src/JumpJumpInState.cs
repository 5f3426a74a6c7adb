using UnityEngine;

public class JumpJumpInState : JumpState
{
	public override void OnBegin()
	{
		base.OnBegin();
		
		// Airtime is chosen so the mivilin lands when the countdown ends minus the mushroom's
		// animation length, so the first bounce lines up with the start.
		float airTime = m_JumpContext.m_Countdown.TimeLeft - m_JumpContext.m_TrampolineMushroom.RegularAnimationLength;

		m_JumpContext.m_PhysicUpdateData.velocity = PhysicsController.GetVelocityForAirtime(m_JumpContext.m_StartPosition.position,
		                                                                m_JumpContext.m_JumpPlatform.transform.position,  airTime);
		
		// Plays the start platform animation backwards at triple speed as the mivilin leaves it.
		m_JumpContext.m_StartPlatformAnimation[m_JumpContext.m_StartPlatformAnimation.clip.name].normalizedSpeed = -3f;

		m_JumpContext.m_TrampolineMivilin.PlayInAirIdleAnimation();
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
	}
	
	public override void UpdateState() 
	{	
		base.UpdateState();

		float previousVelocity = m_JumpContext.m_PhysicUpdateData.velocity.y;

		PhysicsController.UpdatePhysicData(m_JumpContext.m_PhysicUpdateData, true, Vector3.zero);
		
		m_JumpContext.Mivilin.transform.position += m_JumpContext.m_PhysicUpdateData.deltaPositionInWorldUnits;

		if(previousVelocity > 0.0f 
		   && m_JumpContext.m_PhysicUpdateData.velocity.y < 0f 
		   && !m_JumpContext.m_TrampolineMivilin.IsFlipping)
		{
			// From up going to going down

			m_JumpContext.m_TrampolineMivilin.PlayInAirIdleAnimation();
		}

		Vector3 deltaMove = m_JumpContext.m_PhysicUpdateData.deltaPositionInWorldUnits;
		// Horizontal movement is dropped so only vertical scrolling occurs.
		deltaMove.x = 0; // Only the foreground parallax must scroll (for now). 
		
		m_JumpContext.m_ParallaxController.MoveBy(deltaMove);

		// Landing snaps to the trampoline and scrolls by the overshoot.
		if(m_JumpContext.Mivilin.transform.position.y < m_JumpContext.m_JumpPlatform.transform.position.y)
		{
			deltaMove.y = m_JumpContext.m_JumpPlatform.transform.position.y - m_JumpContext.Mivilin.transform.position.y;
			m_JumpContext.m_ParallaxController.MoveBy(deltaMove);
			
			m_JumpContext.Mivilin.transform.position = m_JumpContext.m_JumpPlatform.transform.position;

			m_IsDone = true;
		}
	}
	
	public override string GetNextStateId()
	{
		return eJumpStateId.JUMP_STATE;
	}
}
