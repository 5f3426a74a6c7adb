using UnityEngine;

/// <summary>
/// Counts down its time as it is updated and calls m_OnDone once when it runs out.
/// </summary>
public class Timer
{
	public delegate void OnDone();

	/// <summary>
	/// Called once each time the timer runs out.
	/// </summary>
	public OnDone m_OnDone;

	/// <summary>
	/// When set, the timer stands still while the pause manager is paused.
	/// </summary>
	public bool IsHandlingPauseManager;

	/// <summary>
	/// The time each start counts down from.
	/// </summary>
	public float StartTime;

	private float m_TimeLeft;
	private bool m_IsStarted;
	private bool m_IsDone;

	public Timer(float startTime)
	{
		StartTime = startTime;
	}

	public float TimeLeft
	{
		get { return m_TimeLeft; }
	}

	public bool IsStarted
	{
		get { return m_IsStarted; }
	}

	public bool IsDone
	{
		get { return m_IsDone; }
	}

	public void Start()
	{
		m_TimeLeft = StartTime;
		m_IsStarted = true;
		m_IsDone = false;
	}

	public void Start(float startTime)
	{
		StartTime = startTime;
		Start();
	}

	public void Stop()
	{
		m_IsStarted = false;
	}

	/// <summary>
	/// Counts down by the frame's time; on reaching zero it stops and calls m_OnDone, which may start it again.
	/// </summary>
	public void Update()
	{
		if (!m_IsStarted || (IsHandlingPauseManager && PauseManager.Instance.IsPaused))
		{
			return;
		}
		m_TimeLeft -= Time.deltaTime;
		if (m_TimeLeft <= 0f)
		{
			m_TimeLeft = 0f;
			m_IsStarted = false;
			m_IsDone = true;
			if (m_OnDone != null)
			{
				m_OnDone();
			}
		}
	}
}
