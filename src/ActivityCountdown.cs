/*
 * Runs an on-screen countdown. Begin shows the last entry of m_CountdownNumbers and starts a
 * one-second timer. Each time the timer expires, the current number is hidden and the previous one
 * is shown. Observers are notified as index 0 appears, and the circle backdrop is hidden one tick
 * later.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityCountdown : Subject {

	[SerializeField]
	private List<GameObject> m_CountdownNumbers;
	[SerializeField]
	private GameObject m_CircleBack;
	[SerializeField]
	private AudioClip m_CountdownSFX;
	
	private int m_Countdown;
	
	private Timer m_CountdownTimer = new Timer(1f);
	public float TimeLeft
	{
		// Whole numbers still to show plus the fraction left on the current tick. With 4 numbers,
		// Begin sets index 3, so this reads 3 at the start. While index 0 is up it reads from -0.7
		// down to -1.
		get { return m_Countdown - 1f + m_CountdownTimer.TimeLeft; }
	}
	
	private void Awake()
	{
		m_CountdownTimer.m_OnDone += OnEachSecond;
		m_CountdownTimer.IsHandlingPauseManager = true;
	}
	
	protected override void OnDestroy() {
		base.OnDestroy();
		m_CountdownTimer.m_OnDone -= OnEachSecond;
		m_CountdownTimer = null;
		
		if(!AudioManager.IsInstanceNull)
		{
			AudioManager.Instance.StopSFX(m_CountdownSFX);
		}
	}
	
	private void Update()
	{
		m_CountdownTimer.Update();
	}
	
	public void Begin()
	{
		//last element
		m_Countdown = m_CountdownNumbers.Count - 1;
		// The countdown runs from the highest index down to 0, so the list order is the reverse of
		// the display order.
		m_CountdownNumbers[m_Countdown].SetActive(true);
		m_CircleBack.SetActive(true);
		m_CountdownTimer.Start();
		AudioManager.Instance.PlaySFX(m_CountdownSFX);
	}
	
	private void OnEachSecond()
	{
		m_CountdownNumbers[m_Countdown].SetActive(false);
		m_Countdown--;
		if (m_Countdown >= 0)
		{
			m_CountdownNumbers[m_Countdown].SetActive(true);
			// Index 0 stays up for only 0.3 seconds. Observers hear of it as soon as it appears,
			// not when it hides. After index 0 the timer is not restarted.
			m_CountdownTimer.Start(m_Countdown == 0 ? 0.30f : 1f);
			if (m_Countdown == 0)
			{
				NotifyObservers(null);
			}
		}
		else
		{
			m_CircleBack.SetActive(false);
		}
	}
}
