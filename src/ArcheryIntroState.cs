/*
 * Opens an archery round in one step. It shows and dresses the Mivilin for the current character
 * and refills the arrow counter. It then shows either the trophy panel with the next trophy's
 * requirement or the leaderboard panel. Finally it starts telemetry and finishes right away,
 * moving on to the target-moving state.
 */
using UnityEngine;

public class ArcheryIntroState : ArcheryState
{
	public override void OnBegin ()
	{
		base.OnBegin ();
		
		(m_CurrentContext as ActivityContext).Mivilin.SetActive(true);
		// Dressing comes after the Mivilin is shown, which ActivityContext.Start had hidden.
		MivilinDressUp.Instance.DressUp(m_ArcheryContext.Mivilin, ActivityManager.Instance.CurrentCharacter);

		m_ArcheryContext.m_ArrowsCounter.InitArrows();
		
		if (ActivityManager.Instance.GetCurrentActivityMode() == GameEnums.eActivityMode.WIN_TROPHY)
		{
			var trophyToWin = TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity);
			float scoreRequirement = TrophiesConfig.Instance.GetTrophyRequirement(
				ActivityManager.Instance.CurrentActivity, trophyToWin);
			// Only one of the two score managers is left active. Trophy mode applies whenever a
			// next trophy exists.
			m_ArcheryContext.m_ScoreLeaderboardManager.gameObject.SetActive(false);
			m_ArcheryContext.m_ScoreTrophyManager.gameObject.SetActive(true);
			m_ArcheryContext.m_ScoreTrophyManager.SetScoreToBeat(scoreRequirement);
			m_ArcheryContext.m_ScoreTrophyManager.SetTrophyToWin(trophyToWin);
		}
		else
		{
			m_ArcheryContext.m_ScoreTrophyManager.gameObject.SetActive(false);
			m_ArcheryContext.m_ScoreLeaderboardManager.gameObject.SetActive(true);
		}
		
		GenericFunctions.StartTelemetryEvent(ActivityManager.Instance.CurrentActivity);
		
		// Set inside OnBegin, so the state ends without waiting for an update.
		m_IsDone = true;
	}

	public override void OnEnd ()
	{
		base.OnEnd ();
	}

	public override void UpdateState ()
	{
		base.UpdateState ();
	}
	
	public override string GetNextStateId()
	{
		return eArcheryStateId.MOVE_TARGET_STATE;
	}
}
