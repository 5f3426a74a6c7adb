/*
 * Runs the play phase of the game flow. On begin it starts the activity's music, zeroes the score,
 * subscribes to the activity context's completion callback and initializes that context; on end it
 * unsubscribes and hides the controls and UI. Completion comes either from the activity or from
 * the debug buttons. It fills the GameFlowContext with the mode, score to beat, trophy,
 * m_MivilinToUnlock and leaderboard position, rounds the final score, and marks the state done so
 * the flow moves to the result state. Losing and regaining focus pause and resume the activity
 * context.
 */
using UnityEngine;

/// <summary>
/// Class that handles the GameFlow Play state
/// </summary>
public class GameFlowPlayState : GameFlowState
{
	public GameObject m_GameFlowControls;
	public ActivityContext m_ActivityContext;

    public GameObject m_UI;
    public GameObject m_Overlay;
	
	/// <summary>
	/// Destroys this object
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		// This also unregisters in OnEnd, so destroying the object while the state is active still
		// removes the debug toggle listener.
		GameEvents.Unregister(GameEvent.OnDebugButtonToggle, this);		
	}
	
	/// <summary>
	/// OnBegin callback
	/// </summary>
    public override void OnBegin()
    {
        base.OnBegin();

        AudioManager.Instance.PlayMusic(GameConstants.ACTIVITY_MUSIC[ActivityManager.Instance.CurrentActivity], false);

        ActivityManager.Instance.CurrentScore = 0;
        
        m_GameFlowControls.SetActive(ToggleDebugButton.m_IsDebugOn);
		
		// This pairs with the removal in OnEnd; two OnBegin calls without an OnEnd between them
		// would add the handler twice and run OnActivityCompleted twice.
		m_ActivityContext.m_OnActivityCompleted += OnActivityCompleted;
		m_ActivityContext.Initialize();
		
		GameEvents.Register(GameEvent.OnDebugButtonToggle, this);
        if (m_UI != null)
        {
            m_UI.SetActive(true);
        }
        if (m_Overlay != null)
        {
            m_Overlay.SetActive(false);
        }
    }

	/// <summary>
	/// OnEnd callback
	/// </summary>
    public override void OnEnd()
    {
        base.OnEnd();
        
        m_GameFlowControls.SetActive(false);
        
        m_ActivityContext.m_OnActivityCompleted -= OnActivityCompleted;
        GameEvents.Unregister(GameEvent.OnDebugButtonToggle, this);

        if (m_UI != null)
        {
            m_UI.SetActive(false);
        }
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
        return eGameFlowStateId.RESULT_STATE;
    }
	
	/// <summary>
	/// OnNotify callback
	/// </summary>
	/// <param name="subject">Subject that called the notification</param>
	/// <param name="args">Arguments of the notification</param>
    public override void OnNotify(ISubject subject, object args)
    {
        base.OnNotify(subject, args);
		
		// Button notifications carry an int message id, and only the pressed message triggers an
		// action.
		if (subject is UIButton)
		{
			// just for debug
			if ((int)args == UIButton.s_UI_EVENT_MESSAGE_BUTTON_PRESSED)
			{
				var uiButton = subject as UIButton;
				
				switch (uiButton.m_UIButtonID)
				{
                    case UIActivityHUD.PAUSE_BUTTON_ID:
                        FlowManager.Instance.TriggerAction("GO_TO_PAUSE", null, null);
				        break;
                    case UIDebugBar.NO_TROPHY_BUTTON_ID:
                        OnActivityCompleted(false, false, true);
                        break;
                    case UIDebugBar.TROPHY_BUTTON_ID:
                        OnActivityCompleted(true, false);
				        break;
                    case UIDebugBar.LEADERBOARD_BUTTON_ID:
                        // Sets the score to the top entry plus its lead over second place. With
                        // 500 and 400, the score becomes 2*500-400 = 600, and the normal
                        // completion path then decides the leaderboard position.
                        ActivityManager.Instance.CurrentScore = 
                            (2 * LeaderboardConfig.Instance.GetScores(ActivityManager.Instance.CurrentActivity, LeaderboardConfig.BOARD_SIZE)[0].m_Score) -
                            LeaderboardConfig.Instance.GetScores(ActivityManager.Instance.CurrentActivity, LeaderboardConfig.BOARD_SIZE)[1].m_Score;
				        OnActivityCompleted();
				        break;
                    case UIDebugBar.GAMEOVER_BUTTON_ID:
                        OnActivityCompleted(false, true);
				        break;
				}
			}
		}
    }
    
    /// <summary>
	/// OnFocusGain callback
	/// </summary>
    public override void OnFocusGain()
	{
		m_ActivityContext.Resume();
	}
	
	/// <summary>
	/// OnFocusLost callback
	/// </summary>
    public override void OnFocusLost()
    {
		// Reached through GameFlowContext.OnFocusLost while this is the current state.
		m_ActivityContext.Pause();
    }
	
	/// <summary>
	/// OnDebugButtonToggle callback
	/// </summary>
	/// <param name="sender">Object that sent the notification</param>
	/// <param name="args">Params sent by the object</param>
	public void OnDebugButtonToggle(object sender, params object[] args)
	{
		m_GameFlowControls.SetActive(ToggleDebugButton.m_IsDebugOn);
	}
	
	/// <summary>
	/// OnActivityCompleted callback
	/// </summary>
	/// <param name="forceWinTrophy">Force the player to win a trophy, false by default</param>
	/// <param name="forceLeaderboard">Force the player to win the leaderboard, false by default</param>
	/// <param name="forceGameOver">Force a game over with no score, false by default</param>
	protected void OnActivityCompleted(bool forceWinTrophy = false, bool forceLeaderboard = false, bool forceGameOver = false)
	{
        if (forceWinTrophy == true)
        {
            m_GameFlowContext.m_CurrentActivityMode = GameEnums.eActivityMode.WIN_TROPHY;

            m_GameFlowContext.m_TrophyToWin = GameEnums.eTrophy.GOLD;
            m_GameFlowContext.m_MivilinToUnlock = TrophiesConfig.Instance.GetMivilinForTrophy(ActivityManager.Instance.CurrentActivity, m_GameFlowContext.m_TrophyToWin);
            m_GameFlowContext.m_ScoreToBeat = TrophiesConfig.Instance.GetTrophyRequirement(ActivityManager.Instance.CurrentActivity, m_GameFlowContext.m_TrophyToWin );
            // A forced win reports a score 10% above the gold requirement; a requirement of 50
            // gives 55.
            m_GameFlowContext.m_FinalScore = m_GameFlowContext.m_ScoreToBeat + (m_GameFlowContext.m_ScoreToBeat * .1f);
            m_GameFlowContext.m_NewLeaderboardPosition = -1;
        }
        else if (forceLeaderboard == true)
        {
            m_GameFlowContext.m_CurrentActivityMode = GameEnums.eActivityMode.BEAT_LEADERBOARD;

            m_GameFlowContext.m_ScoreToBeat = LeaderboardConfig.Instance.GetScoreToBeat(ActivityManager.Instance.CurrentActivity).m_Score;
            // 2*s-s equals the score to beat itself, so a score to beat of 300 gives a final score
            // of 300 at position 1.
            m_GameFlowContext.m_FinalScore = 2 * m_GameFlowContext.m_ScoreToBeat - m_GameFlowContext.m_ScoreToBeat;
            m_GameFlowContext.m_NewLeaderboardPosition = 1;
        }
        else if (forceGameOver == true)
        {
            m_GameFlowContext.m_CurrentActivityMode = GameEnums.eActivityMode.BEAT_LEADERBOARD;

            m_GameFlowContext.m_ScoreToBeat = LeaderboardConfig.Instance.GetScoreToBeat(ActivityManager.Instance.CurrentActivity).m_Score;
            // A forced game over reports zero in leaderboard mode with no new position.
            m_GameFlowContext.m_FinalScore = 0;
            m_GameFlowContext.m_NewLeaderboardPosition = -1;
        }
        else
        {
            m_GameFlowContext.m_CurrentActivityMode = ActivityManager.Instance.GetCurrentActivityMode();
            m_GameFlowContext.m_FinalScore = ActivityManager.Instance.CurrentScore;
            m_GameFlowContext.m_NewLeaderboardPosition = -1;
			
            // In leaderboard mode, a score that makes the board becomes the score to beat and gets
            // its new position; otherwise the activity's current target is reported.
            if (m_GameFlowContext.m_CurrentActivityMode == GameEnums.eActivityMode.BEAT_LEADERBOARD)
            {
                if (LeaderboardConfig.Instance.WillMakeLeaderBoard(ActivityManager.Instance.CurrentActivity, m_GameFlowContext.m_FinalScore, LeaderboardConfig.BOARD_SIZE) == true)
                {
                    m_GameFlowContext.m_NewLeaderboardPosition = 
                        LeaderboardConfig.Instance.GetNewPosition(ActivityManager.Instance.CurrentActivity, m_GameFlowContext.m_FinalScore);
                    m_GameFlowContext.m_ScoreToBeat = m_GameFlowContext.m_FinalScore;
                }
                else
                {
                    m_GameFlowContext.m_ScoreToBeat = ActivityManager.Instance.GetCurrentScoreToBeat();
                }
            }
            else
            {
                // Outside leaderboard mode, the result also carries the next trophy and
                // m_MivilinToUnlock for the current activity.
                m_GameFlowContext.m_ScoreToBeat = ActivityManager.Instance.GetCurrentScoreToBeat();

                m_GameFlowContext.m_TrophyToWin = TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity);
                m_GameFlowContext.m_MivilinToUnlock = TrophiesConfig.Instance.GetNextMivilin(ActivityManager.Instance.CurrentActivity);
			}
        }
        
        // Rounds to two decimals in every branch: 12.347 becomes 1234.7, then 1235, then 12.35.
        m_GameFlowContext.m_FinalScore = Mathf.Round(m_GameFlowContext.m_FinalScore * 100) / 100;
		
        // Marks the state finished; GetNextStateId then names the result state.
        m_IsDone = true;
	}
}
