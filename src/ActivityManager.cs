using UnityEngine;

public class ActivityManager : MonoBehaviour
{
	private const string INSTANCE_OBJECT_NAME = "ActivityManager";
	private static ActivityManager m_Instance = null;
	public static bool IsInstanceNull
	{
		get { return m_Instance == null; }
	}
	
    /// <summary>
    /// Lazily creates a host object when none exists, so reading Instance never returns null.
    /// </summary>
    public static ActivityManager Instance
    {
        get
        {
            if(m_Instance == null)
            {
				GameObject singletonHost = new GameObject(INSTANCE_OBJECT_NAME);
                m_Instance = singletonHost.AddComponent<ActivityManager>();
            }
            return m_Instance;
        }
    }
	
	public GameEnums.eActivity CurrentActivity
	{
		get { return m_CurrentActivity; }
		set { m_CurrentActivity = value; }
	}
	
	public GameEnums.eCharacter CurrentCharacter
	{
		get { return m_CurrentCharacter; }
		set { m_CurrentCharacter = value; }
	}
	
	public bool IsCharacterSelected
	{
		get { return m_IsCharacterSelected; }
		set { m_IsCharacterSelected = value; }
	}
	
	//current score mostly used for computing the percentage in the intro state, as celebration screens don't have access to this
	public float CurrentScore
	{
		get { return m_CurrentScore; }
		set { m_CurrentScore = value; }
	}
	
    /// <summary>
    /// Only SPRINT counts as time based; every other activity is score based.
    /// </summary>
    public bool IsCurrentActivityTimeBased
    {
        get
        {
            if (m_CurrentActivity == GameEnums.eActivity.SPRINT)
            {
                return true;
            }
            else
            {
                return false;                
            }
        }
    }
	
	public bool HasFailedActivity
	{
		get { return m_HasFailedActivity; }
		set { m_HasFailedActivity = value; }
	}
	
	GameEnums.eActivity m_CurrentActivity;
	GameEnums.eCharacter m_CurrentCharacter;
	float m_CurrentScore;
	bool m_IsCharacterSelected;
	bool m_HasFailedActivity;
	
	string FLOW_ACTION_TEMPLATE = "GO_TO_{0}_GAME";

    /// <summary>
    /// A second ActivityManager does not replace the first one; it simply never becomes the
    /// instance.
    /// </summary>
    private void Awake()
    {
        if( m_Instance == null )
        {
            m_Instance = this;
        }
    }
	
	/// <summary>
	/// Clears the static reference only when this object is the instance.
	/// </summary>
	private void OnDestroy()
	{
		if( m_Instance == this )
		{
			m_Instance = null;
		}
	}
	
	public string GetCurrentActivityTriggerAction()
	{
		return GetActivityTriggerAction(m_CurrentActivity);
	}

	/// <summary>
	/// For example, ARCHERY becomes "GO_TO_ARCHERY_GAME".
	/// </summary>
	public string GetActivityTriggerAction(GameEnums.eActivity activity)
	{
		//The format is GO_TO_{ACTIVITY}_GAME
		return string.Format(FLOW_ACTION_TEMPLATE, activity.ToString());
	}
	
	/// <summary>
	/// Trophy mode while any trophy is left for the current activity; leaderboard mode once the
	/// next trophy is NONE.
	/// </summary>
	public GameEnums.eActivityMode GetCurrentActivityMode()
	{
		if(TrophiesConfig.Instance.GetNextTrophy(m_CurrentActivity) != GameEnums.eTrophy.NONE)
		{
			return GameEnums.eActivityMode.WIN_TROPHY;
		}
		
		//If all trophies have been achieved, revert to leaderboards
		return GameEnums.eActivityMode.BEAT_LEADERBOARD;
	}
	
	/// <summary>
	/// Returns the next trophy's requirement in trophy mode, otherwise the leaderboard score to
	/// beat.
	/// </summary>
	public float GetCurrentScoreToBeat()
	{
		if(GetCurrentActivityMode() == GameEnums.eActivityMode.WIN_TROPHY)
		{
			GameEnums.eTrophy trophyToWin = TrophiesConfig.Instance.GetNextTrophy(m_CurrentActivity);
			return TrophiesConfig.Instance.GetTrophyRequirement(m_CurrentActivity, trophyToWin);
		}
		
		//If all trophies have been achieved, revert to leaderboards
		return LeaderboardConfig.Instance.GetScoreToBeat(m_CurrentActivity).m_Score;
	}
	
	/// <summary>
	/// Checks CurrentScore, which must be set before this is called. In leaderboard mode, 10 is
	/// passed to WillMakeLeaderBoard.
	/// </summary>
	public bool IsWinningTrophyOrLeaderboard()
	{
		//Compute activity mode (trophy or leaderboard) since user could select character from
		//leaderboard just to reset it. In that case, we want him to be trying for the trophy.
		bool winning = false;
		//Verify against trophies or activity.
		if(Instance.GetCurrentActivityMode() == GameEnums.eActivityMode.WIN_TROPHY &&
			TrophiesConfig.Instance.CanWinNextTrophy(Instance.CurrentActivity, Instance.CurrentScore))
		{
			winning = true;
		}
		else if(Instance.GetCurrentActivityMode() == GameEnums.eActivityMode.BEAT_LEADERBOARD &&
				LeaderboardConfig.Instance.WillMakeLeaderBoard(Instance.CurrentActivity, 
				Instance.CurrentScore, LeaderboardConfig.BOARD_SIZE))
		{
			winning = true;
		}
		return winning;
	}
}
