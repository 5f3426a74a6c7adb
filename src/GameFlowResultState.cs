using System.Collections.Generic;

/// <summary>
/// Class that handles the GameFlow Result state
/// </summary>
public class GameFlowResultState : GameFlowState
{
	/// <summary>
	/// OnBegin callback
	/// </summary>
    public override void OnBegin()
    {
        base.OnBegin();
		
		// Result data is handed over as a keyed dictionary; the trophy and unlock entries may hold
		// values left from earlier runs.
		System.Collections.Generic.Dictionary<string, object> stateDataToPass = new System.Collections.Generic.Dictionary<string, object>();
        stateDataToPass.Add(GameConfig.StateData.FIELD_ACTIVITY_MODE, m_GameFlowContext.m_CurrentActivityMode); 
        stateDataToPass.Add(GameConfig.StateData.FIELD_SCORE_TO_BEAT, m_GameFlowContext.m_ScoreToBeat);
        stateDataToPass.Add(GameConfig.StateData.FIELD_LEADERBOARD_SCORE, m_GameFlowContext.m_FinalScore);
        stateDataToPass.Add(GameConfig.StateData.FIELD_TROPHY_EARNED, m_GameFlowContext.m_TrophyToWin);
        stateDataToPass.Add(GameConfig.StateData.FIELD_MIVILIN_UNLOCKED, m_GameFlowContext.m_MivilinToUnlock);
		stateDataToPass.Add(GameConfig.StateData.FIELD_NEW_LEADERBOARD_POSITION, m_GameFlowContext.m_NewLeaderboardPosition);
		
		FlowManager.Instance.TriggerAction("GO_TO_GAME_RESULT", stateDataToPass, null);
    }

	/// <summary>
	/// OnEnd callback
	/// </summary>
    public override void OnEnd()
    {
        base.OnEnd();
    }

	/// <summary>
	/// Handle the state updating
	/// </summary>
    public override void UpdateState()
    {
        base.UpdateState();
    }

	/// <summary>
	/// Get the next state id
	/// </summary>
	/// <returns>The next state id</returns>
    public override string GetNextStateId()
    {
		return null;
    }
	
	/// <summary>
	///  OnFocusGain callback
	/// </summary>
	public override void OnFocusGain()
	{
		base.OnFocusGain();
		
		// Regaining focus after the result screen finishes this state.
		m_IsDone = true;
	}
	
	/// <summary>
	/// OnFocusLost callback
	/// </summary>
	public override void OnFocusLost()
	{
		base.OnFocusLost();
	}
}
