/// <summary>
/// Class acting as a container for Game Flow State Machine
/// </summary>
public class GameFlowContext : Context
{
	public ActivityContext m_ActivityContext;

    public float m_ScoreToBeat;

    public GameEnums.eTrophy m_TrophyToWin;

    public GameEnums.eCharacter m_MivilinToUnlock;

    public GameEnums.eActivityMode m_CurrentActivityMode;
	
	/// <summary>
	/// -1 marks no final score yet.
	/// </summary>
	public float m_FinalScore = -1f;
	
	/// <summary>
	/// -1 marks no new leaderboard place.
	/// </summary>
	public int m_NewLeaderboardPosition = -1;

	/// <summary>
	/// Handle the context updates
	/// </summary>
	protected override void Update()
	{
		// The flow machine does not advance while the flow manager is busy.
		if (FlowManager.Instance.IsBusy == true)
		{
			return;
		}
		
		base.Update();
	}
	
	/// <summary>
	/// Called when focus is gained on the application
	/// </summary>
	public void OnFocusGain()
	{
		// Assumes every state in this context is a GameFlowState; the cast yields null otherwise.
		if (m_CurrentState != null)
		{
			(m_CurrentState as GameFlowState).OnFocusGain();
		}
	}
	
	/// <summary>
	/// Called when focus is lost on the application
	/// </summary>
	public void OnFocusLost()
	{
		if (m_CurrentState != null)
		{
			(m_CurrentState as GameFlowState).OnFocusLost();
		}
	}
}
