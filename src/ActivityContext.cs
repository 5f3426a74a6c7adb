using UnityEngine;

//an object containing a script like this for each activity
public class ActivityContext:Context{
	
	/// <summary>
	/// Listeners may override each flag to force the trophy, leaderboard or game-over outcome
	/// regardless of score.
	/// </summary>
	public delegate void OnActivityCompleted(bool forceWinTrophy = false, bool forceLeaderboard = false, bool forceGameOver = false);
	public OnActivityCompleted m_OnActivityCompleted;
	
	public ParallaxController m_ParallaxController;
    [SerializeField]
    protected GameObject m_Mivilin;
	
	public GameObject Mivilin
    {
        get { return m_Mivilin; }
    }
	
    public const string m_OutroMusicWin = "SGAMES_IG_SFX_SportEventFinish";
    public const string m_OutroMusicLose = "SGAMES_IG_SFX_MivilinLoseAnimation";
	
	/// <summary>
	/// The Mivilin starts hidden; an intro state is expected to show it once it has been dressed.
	/// </summary>
	protected override void Start ()
	{
		base.Start();
		GameEvents.Register(GameEvent.OnHandednessChange, this);
        if (m_Mivilin != null)
        {
            m_Mivilin.SetActive(false);
        }
    }
	
	/// <summary>
	/// Unregisters in OnDestroy because Start registered this object; without it, handedness events
	/// would reach a destroyed context.
	/// </summary>
	protected override void OnDestroy() {
		base.OnDestroy();
		GameEvents.Unregister(GameEvent.OnHandednessChange, this);
	}
	
	virtual public void Initialize()
	{
	}
	
	/// <summary>
	/// Pause and Resume only forward to the current state, and only when it is an ActivityState;
	/// with no state, nothing happens.
	/// </summary>
	virtual public void Resume()
	{
		if (m_CurrentState != null)
		{
			(m_CurrentState as ActivityState).Resume();
		}
	}
	
	virtual public void Pause()
	{
		if (m_CurrentState != null)
		{
			(m_CurrentState as ActivityState).Pause();
		}
	}
	
	/// <summary>
	/// Begins the loading state.
	/// Requests the next state to be the loading state, that is supposed to load any asset related to the current activity.
	/// Override this if the context has to load more of the scene before loading the activity.
	/// </summary>
	virtual public void BeginLoadingState()
	{
	}
	
	virtual protected void RefreshControls() {
		
	}
	
	/// <summary>
	/// Called through the game event registered in Start; subclasses react in RefreshControls.
	/// </summary>
	public void OnHandednessChange(object sender, params object[] args) {
		RefreshControls();
	}
}
