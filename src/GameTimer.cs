/// <summary>
/// The game's session clock: it runs once started, stands still while paused, and notifies its observers when it expires.
/// </summary>
public class GameTimer : Subject
{
	private Timer m_Timer = new Timer(0f);

	/// <summary>
	/// Sets the session length without starting it.
	/// </summary>
	public void Init(float seconds)
	{
		m_Timer = new Timer(seconds);
		m_Timer.IsHandlingPauseManager = true;
		m_Timer.m_OnDone = delegate()
		{
			NotifyObservers(null);
		};
	}

	public void StartTimer()
	{
		m_Timer.Start();
	}

	public bool IsStarted
	{
		get { return m_Timer.IsStarted; }
	}

	public bool IsDone
	{
		get { return m_Timer.IsDone; }
	}

	/// <summary>
	/// Seconds left in the session.
	/// </summary>
	public float TimeLeft
	{
		get { return m_Timer.IsStarted || m_Timer.IsDone ? m_Timer.TimeLeft : m_Timer.StartTime; }
	}

	private void Update()
	{
		m_Timer.Update();
	}
}
