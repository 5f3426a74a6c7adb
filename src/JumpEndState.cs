/*
 * Carries the Mivilin from the jump platform back onto the start platform with the flip button
 * disabled. Each frame it integrates the shared physics data and scrolls the parallax vertically.
 * Once the Mivilin drops below the start position, it snaps there and plays the jump-out
 * animation, sound and platform clip, then keeps snapping the Mivilin to the platform.
 * TrampolineMivilin notifications finish the state or reverse the platform clip.
 */
using UnityEngine;

public class JumpEndState : JumpState
{
	private const float JUMP_OUT_HEIGHT = 1.5f;

	private bool m_HasLanded;

	public override void OnBegin()
	{
		base.OnBegin();

		m_JumpContext.m_PhysicUpdateData.velocity = PhysicsController.GetVelocityForJump(
			m_JumpContext.m_JumpPlatform.transform.position,
			JUMP_OUT_HEIGHT,
			m_JumpContext.m_StartPosition.position);

		m_JumpContext.m_FlipButton.SetEnabled(false);
	}

	public override void UpdateState() 
	{
		base.UpdateState();

		if(!m_HasLanded)
		{	
			PhysicsController.UpdatePhysicData(m_JumpContext.m_PhysicUpdateData, true, Vector3.zero);
			
			m_JumpContext.Mivilin.transform.position += m_JumpContext.m_PhysicUpdateData.deltaPositionInWorldUnits;			
			
			Vector3 deltaMove = m_JumpContext.m_PhysicUpdateData.deltaPositionInWorldUnits;
			deltaMove.x = 0; // only scroll the foreground

			m_JumpContext.m_ParallaxController.MoveBy(deltaMove);

			// Landing needs both a position below the start and downward velocity, so rising while
			// still below the start does not count.
			if(m_JumpContext.Mivilin.transform.position.y < m_JumpContext.m_StartPosition.position.y
			   && m_JumpContext.m_PhysicUpdateData.velocity.y < 0.0f)
			{
				m_JumpContext.m_PhysicUpdateData.velocity = Vector3.zero;

				// The parallax moves by the overshoot, so the scenery shifts by the same amount
				// the snap corrects.
				deltaMove.y = m_JumpContext.m_StartPosition.position.y - m_JumpContext.Mivilin.transform.position.y; 
				m_JumpContext.m_ParallaxController.MoveBy(deltaMove);

				m_JumpContext.Mivilin.transform.position = m_JumpContext.m_StartPosition.transform.position;

				m_JumpContext.m_TrampolineMivilin.PlayJumpOutAnimation();

				// Replays the start platform clip from its beginning at double speed;
				// ON_JUMP_EXPAND later turns it to reverse at -3.
				m_JumpContext.m_StartPlatformAnimation[m_JumpContext.m_StartPlatformAnimation.clip.name].normalizedSpeed = 2f;

				m_JumpContext.m_StartPlatformAnimation[m_JumpContext.m_StartPlatformAnimation.clip.name].normalizedTime = 0f;

				AudioManager.Instance.PlaySFX(m_JumpContext.m_JumpOutSFX);

				m_HasLanded = true;
			}
		}
		else // snap in position
		{
			// Since the start platform animation could have altered the platform's position
			// we have to reApply the invariant between the platform and the Mivilin.

			Vector3 deltaMove = new Vector3(0f, 
			                                m_JumpContext.m_StartPosition.position.y - m_JumpContext.Mivilin.transform.position.y,
			                                0f);

			m_JumpContext.m_ParallaxController.MoveBy(deltaMove);

			m_JumpContext.Mivilin.transform.position = m_JumpContext.m_StartPosition.position;
		}
	}
	
	public override string GetNextStateId()
	{
		return eJumpStateId.OUTRO_STATE;
	}
	
	#region Observer Functions

	public override void OnNotify(ISubject subject, object args) 
	{
		// Ignores notifications while this state is not running.
		if(!m_IsRunning)
			return;

		base.OnNotify(subject, args);

	    if(subject is TrampolineMivilin)
		{
			if((int)args == (int)TrampolineMivilin.eNotifyEvents.ON_JUMP_OUT_COMPLETE)
			{
				m_IsDone = true;
			}
	        else if((int)args == (int)TrampolineMivilin.eNotifyEvents.ON_JUMP_EXPAND)
			{
			 	m_JumpContext.m_StartPlatformAnimation[m_JumpContext.m_StartPlatformAnimation.clip.name].normalizedSpeed = -3f;
            }
		}
	}
	
	#endregion
}
