/*
 * Handles the Mivilin standing on the mushroom between flights. OnBegin counts the landing and
 * grades it by whether a flip was still playing, then plays the matching feedback and banks
 * pending points. OnEnd runs after a TrampolineMushroom notification. It sets the launch velocity
 * from the abilities and the streak bonus and starts the game clock on the first takeoff.
 * LateUpdate keeps the Mivilin on the mushroom top.
 */
using UnityEngine;

public class JumpJumpState : JumpState
{
	/// <summary>
	/// Records whether the landing happened mid-flip, kept from OnBegin so OnEnd can choose the
	/// launch height.
	/// </summary>
	private bool m_WasStillFlipping;
	
	public override void OnBegin()
	{
		base.OnBegin();

		m_JumpContext.StartInactivityTimer();

		m_WasStillFlipping = m_JumpContext.m_TrampolineMivilin.IsFlipping;

		m_JumpContext.m_CurrentNumJumps++;

		if(!m_WasStillFlipping)
		{
			// Landed without being in the middle of a flip

			if(m_JumpContext.m_CurrentNumJumps > 2)
			{
				// The first two landings keep the streak at its initial 1: the jump-in landing and
				// the one after the first top-height launch.
				m_JumpContext.m_ConsecutiveSuccessfulJumps++;
			}

			m_JumpContext.m_TrampolineMivilin.PlayJumpCompressAnimation();

			m_JumpContext.m_TrampolineMushroom.PlayGoodJump(m_JumpContext.m_ConsecutiveSuccessfulJumps);
		}
		else // Landed while still flipping
		{
			// A landing mid-flip breaks the streak, so the next launch uses normal height with no
			// bonus.
			m_JumpContext.m_ConsecutiveSuccessfulJumps = 0;

			m_JumpContext.m_TrampolineMivilin.PlayBadJumpAnimation();

			AudioManager.Instance.PlaySFX(m_JumpContext.m_RandomBadLandingSFX);

			m_JumpContext.m_TrampolineMushroom.PlayBadJump();
			
			// VO
			if(m_JumpContext.m_CanPlayFallBackVO && m_JumpContext.m_CanPlayVO)
			{
				VOController.Instance.PlayShuffledVO(VOConstants.BAD_JUMP);
				
				m_JumpContext.m_CanPlayFallBackVO = false;
				
				m_JumpContext.StartVOPauseTimer();
			}
		}

		m_JumpContext.m_PendingPointsInactivityTimer.Stop();

		// Points left from the last flight are banked as soon as the Mivilin lands.
		if(m_JumpContext.m_PendingPoints > 0)
		{
			m_JumpContext.TransferPendingPoints();
		}
	}
	
	public override void OnEnd()
	{
		base.OnEnd();

		// Apply bonus as soon as the Mivilin is released
		float jumpHeight = m_JumpContext.m_NormalHeight;

		// The first takeoff gets top height without any bonus.
		if(m_JumpContext.m_CurrentNumJumps == 1)
		{
			jumpHeight = m_JumpContext.m_TopHeight;
		}
		else if(!m_WasStillFlipping)
		{
			jumpHeight = m_JumpContext.m_TopHeight;

			// Example: a streak of 3 launches at m_TopHeight + 4, a streak of 8 is past the last
			// key 6 and gets + 14, and a streak of 1 gets no bonus.
			if(m_JumpContext.SUCCESSFUL_JUMPS_BONUS.ContainsKey(m_JumpContext.m_ConsecutiveSuccessfulJumps))
			{
				jumpHeight += m_JumpContext.SUCCESSFUL_JUMPS_BONUS[m_JumpContext.m_ConsecutiveSuccessfulJumps];
			}
			else
			{
				int lastJumpBonusKey = m_JumpContext.SUCCESSFUL_JUMPS_BONUS.Keys[m_JumpContext.SUCCESSFUL_JUMPS_BONUS.Count - 1];

				if(m_JumpContext.m_ConsecutiveSuccessfulJumps > lastJumpBonusKey)
				{
					jumpHeight += m_JumpContext.SUCCESSFUL_JUMPS_BONUS[lastJumpBonusKey];
				}
			}
		}

		m_JumpContext.m_PhysicUpdateData.velocity = new Vector3(0f, PhysicsController.GetVelocityForHeight(jumpHeight), 0f);
			
		// VO
		if(m_JumpContext.m_ConsecutiveSuccessfulJumps == 3 && m_JumpContext.m_CanPlayConsecutiveVO && m_JumpContext.m_CanPlayVO)
		{
			VOController.Instance.PlayShuffledVO(VOConstants.THREE_GOOD_JUMPS);
			
			m_JumpContext.m_CanPlayConsecutiveVO = false;
			
			m_JumpContext.StartVOPauseTimer();
		}

		m_JumpContext.m_NumFlipsLastJump = 0;
		
		// Both checks keep the clock from restarting on later takeoffs or after the session has
		// ended.
		if(!m_JumpContext.m_GameTimer.IsStarted && !m_JumpContext.m_GameTimer.IsDone)
		{
			m_JumpContext.m_GameTimer.StartTimer();
		}
	}
	
	/// <summary>
	/// Runs after animations each frame so the mivilin stays on the moving mushroom top.
	/// </summary>
	private void LateUpdate() 
	{
		if(!m_IsRunning || PauseManager.Instance.IsPaused)
			return;
		
		// Since the mushroom animation could have altered the platform's platform.
		// we have to reApply the invariant between the platform and the Mivilin.
		
		Vector3 deltaMove = new Vector3(0f, 
		                                m_JumpContext.m_JumpPlatform.transform.position.y - m_JumpContext.Mivilin.transform.position.y,
		                                0f);
		
		m_JumpContext.m_ParallaxController.MoveBy(deltaMove);
		
		m_JumpContext.Mivilin.transform.position = m_JumpContext.m_JumpPlatform.transform.position;
	}

	public override string GetNextStateId()
	{
		// Once the session clock has run out, the next takeoff goes to the end state instead of
		// another flight.
		if(m_JumpContext.m_GameTimer.IsDone)
		{
			return eJumpStateId.END_STATE;
		}

		return eJumpStateId.IN_AIR_STATE;
	}

	#region Observer Functions
	
	public override void OnNotify(ISubject subject, object args)
	{
		if(!m_IsRunning)
			return;
		
		base.OnNotify(subject, args);
		
		// Any mushroom notification releases the mivilin.
		if(subject is TrampolineMushroom)
		{
			m_IsDone = true;
		}
	}
	
	#endregion
}
