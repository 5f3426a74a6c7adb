/// <summary>
/// Shows the trophy to win and its score, or the leaderboard once every trophy is won.
/// </summary>
public class SkiIntroState : SkiState
{
	public override void OnBegin()
	{
		base.OnBegin();
		GameEnums.eActivity activity = ActivityManager.Instance.CurrentActivity;
		bool isTrophyMode = ActivityManager.Instance.GetCurrentActivityMode() == GameEnums.eActivityMode.WIN_TROPHY;
		m_SkiContext.m_ScoreLeaderboardManager.gameObject.SetActive(!isTrophyMode);
		m_SkiContext.m_ScoreTrophyManager.gameObject.SetActive(isTrophyMode);
		if (isTrophyMode)
		{
			GameEnums.eTrophy nextTrophy = TrophiesConfig.Instance.GetNextTrophy(activity);
			m_SkiContext.m_ScoreTrophyManager.SetScoreToBeat(TrophiesConfig.Instance.GetTrophyRequirement(activity, nextTrophy));
			m_SkiContext.m_ScoreTrophyManager.SetTrophyToWin(nextTrophy);
		}
		GenericFunctions.StartTelemetryEvent(activity);
		m_IsDone = true;
	}

	public override string GetNextStateId()
	{
		return eSkiStateId.START_STATE;
	}
}
