/*
 * Sets up the session in one step. It picks the trophy or leaderboard score display, shows and
 * dresses the hand, starts the telemetry event, and finishes at once so the countdown state
 * follows.
 */
using UnityEngine;

public class BasketballIntroState : BasketballState
{
	//---------------------------------------
	// State implementation
	//--------------------------------------
	public override void OnBegin()
	{
		base.OnBegin();
		
		// Trophy mode loads the trophy to win; leaderboard mode shows the leaderboard.
		if(ActivityManager.Instance.GetCurrentActivityMode() == GameEnums.eActivityMode.WIN_TROPHY)
		{
			// Load the trophy for this activity
			GameEnums.eTrophy trophyToWin = TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity);
			// The score needed for the next unwon trophy becomes the score to beat.
			float requiredTrophyAmount = TrophiesConfig.Instance.GetTrophyRequirement(ActivityManager.Instance.CurrentActivity, trophyToWin);
			
			// Only one of the two score managers is active at a time.
			m_BasketballContext.m_ScoreLeaderboardManager.gameObject.SetActive(false);
			m_BasketballContext.m_ScoreTrophyManager.gameObject.SetActive(true);
			m_BasketballContext.m_ScoreTrophyManager.SetScoreToBeat(requiredTrophyAmount);
			m_BasketballContext.m_ScoreTrophyManager.SetTrophyToWin(trophyToWin);
		}
		else // Tournament mode
		{
			m_BasketballContext.m_ScoreTrophyManager.gameObject.SetActive(false);
			m_BasketballContext.m_ScoreLeaderboardManager.gameObject.SetActive(true);
		}
		
		m_BasketballContext.m_Hand.gameObject.SetActive(true);
		m_BasketballContext.m_Hand.HandDressup();

		GenericFunctions.StartTelemetryEvent(ActivityManager.Instance.CurrentActivity);
		
		// Setting done inside OnBegin means the state needs no update ticks before it moves on to
		// the countdown.
		m_IsDone = true;
	}
	
	//---------------------------------------
	public override void OnEnd()
	{
		base.OnEnd();

	}
	
	public override string GetNextStateId()
	{
		return eBasketballStateId.COUNTDOWN_STATE;
	}
}
