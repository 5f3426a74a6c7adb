/*
 * Flies the Mivilin up from the mushroom and back down while the player can press the flip button.
 * Each frame it integrates the shared physics data and moves the Mivilin and parallax by the full
 * displacement. It returns to the idle pose at the apex unless a flip plays, hides the hint once a
 * flip no longer fits before landing, and ticks the pending-points timer. Landing snaps the
 * Mivilin onto the platform and hands over to JUMP_STATE.
 */
using UnityEngine;

public class JumpInAirState : JumpState
{
	#region JumpState Implementation

	public override void OnBegin()
	{
		base.OnBegin();

		m_JumpContext.PlayFlipHint();

		m_JumpContext.m_TrampolineMivilin.PlayInAirIdleAnimation();
	}
	
	public override void UpdateState() 
	{
		base.UpdateState();

		float previousVelocity = m_JumpContext.m_PhysicUpdateData.velocity.y;

		PhysicsController.UpdatePhysicData(m_JumpContext.m_PhysicUpdateData, true, Vector3.zero);

		m_JumpContext.Mivilin.transform.position += m_JumpContext.m_PhysicUpdateData.deltaPositionInWorldUnits;

		// Vertical velocity changing from positive to negative marks the apex.
		if(previousVelocity > 0.0f 
		   && m_JumpContext.m_PhysicUpdateData.velocity.y < 0f  
		   && !m_JumpContext.m_TrampolineMivilin.IsFlipping)
		{
			// From up going to going down
			m_JumpContext.m_TrampolineMivilin.PlayInAirIdleAnimation();
		}

		Vector3 deltaMove = m_JumpContext.m_PhysicUpdateData.deltaPositionInWorldUnits;
		m_JumpContext.m_ParallaxController.MoveBy(deltaMove);
		
		float timeToMushroom = PhysicsController.AirTime(PhysicsController.ToMivilinMeter(m_JumpContext.Mivilin.transform.position.y),
		                                                 m_JumpContext.m_PhysicUpdateData.velocity.y,
		                                                 PhysicsController.ToMivilinMeter(m_JumpContext.m_JumpPlatform.transform.position.y));



		// Example: at 2 flips per second the hint stops once 0.5 seconds or less remain before
		// reaching the platform height.
		if(timeToMushroom <= 1.0f/m_JumpContext.m_FlipsPerSecond)
		{	
			m_JumpContext.StopFlipHint();
		}

		if(m_JumpContext.Mivilin.transform.position.y < m_JumpContext.m_JumpPlatform.transform.position.y)
		{
			deltaMove.y = m_JumpContext.m_JumpPlatform.transform.position.y - m_JumpContext.Mivilin.transform.position.y;
			m_JumpContext.m_ParallaxController.MoveBy(deltaMove);

			m_JumpContext.Mivilin.transform.position = m_JumpContext.m_JumpPlatform.transform.position;

			m_IsDone = true;
		}

		m_JumpContext.m_PendingPointsInactivityTimer.Update();
	}
	
	public override string GetNextStateId()
	{
		return eJumpStateId.JUMP_STATE;
	}
	
	#endregion
	
	#region Functions
	
	private void HandleFlipButtonPress()
	{
		m_JumpContext.StopFlipHint();

		m_JumpContext.m_TrampolineMivilin.PlayFlipAnimation(1.0f / m_JumpContext.m_FlipsPerSecond);
		
		// Stopping the bank timer keeps the flip streak open while this flip plays.
		m_JumpContext.m_PendingPointsInactivityTimer.Stop();
	}
	
	#endregion
	
	#region Observer Functions
	
	public override void OnNotify(ISubject subject, object args) 
	{
		if(!m_IsRunning)
			return;

		base.OnNotify(subject, args);

		if(m_JumpContext.m_FlipButton.IsFired(subject, args))
			HandleFlipButtonPress();
	}
	
	#endregion
}
