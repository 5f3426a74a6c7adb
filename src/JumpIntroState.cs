/*
 * Sets up the score panel for the activity mode and starts the telemetry event and the ambient
 * sound loop. It finishes in OnBegin itself, and START_STATE comes next.
 */
using UnityEngine;

public class JumpIntroState : JumpState
{
	#region JumpState Implementation
	
	public override void OnBegin()
	{
		base.OnBegin();

		// Trophy mode shows the trophy target; leaderboard mode shows the leaderboard panel instead.
		if(ActivityManager.Instance.GetCurrentActivityMode() == GameEnums.eActivityMode.WIN_TROPHY)
		{
			GameEnums.eTrophy nextTrophy = TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity);
			// The requirement of the next trophy becomes the score to beat shown by the trophy
			// panel.
			float scoreToBeat = TrophiesConfig.Instance.GetTrophyRequirement(ActivityManager.Instance.CurrentActivity, nextTrophy);

			m_JumpContext.m_ScoreLeaderboardManager.gameObject.SetActive(false);
			m_JumpContext.m_ScoreTrophyManager.gameObject.SetActive(true);

			m_JumpContext.m_ScoreTrophyManager.SetScoreToBeat(scoreToBeat);
			m_JumpContext.m_ScoreTrophyManager.SetTrophyToWin(nextTrophy);

		}
		else
		{
			m_JumpContext.m_ScoreTrophyManager.gameObject.SetActive(false);
			m_JumpContext.m_ScoreLeaderboardManager.gameObject.SetActive(true);
		}

		GenericFunctions.StartTelemetryEvent(ActivityManager.Instance.CurrentActivity);

		// Started under JumpContext.AMBIENT_LOOP_TAG at the current SFX volume.
		AudioManager.Instance.PlayLoopingSFX(JumpContext.AMBIENT_LOOP_TAG, JumpContext.AMBIENT_LOOP_SFX, AudioManager.Instance.SFXVolume);
		
		m_IsDone = true;
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
	}
	
	public override void UpdateState()
	{
		base.UpdateState();
	}
	
	public override string GetNextStateId()
	{
		return eJumpStateId.START_STATE;
	}
	
	#endregion
}
