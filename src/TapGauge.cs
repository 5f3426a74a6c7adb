using UnityEngine;

/// <summary>
/// The boost gauge: while it accepts input it fills, then shows the boost button for HideTime seconds. A click in
/// that time is a hit; otherwise the button hides and the gauge reports a miss. Either way it fills again.
/// </summary>
public class TapGauge : Subject
{
	/// <summary>
	/// What the gauge notifies: the boost button was hit, or hid unpressed.
	/// </summary>
	public enum eTapGaugeEvents
	{
		HIT,
		MISSED
	}

	private const float FILL_TIME = 1.5f;

	[SerializeField]
	private GameObject m_BoostButton;

	private bool m_AcceptInput;
	private Timer m_FillTimer = new Timer(FILL_TIME);
	private Timer m_HideTimer = new Timer(0f);

	/// <summary>
	/// The seconds the boost button stays shown.
	/// </summary>
	public float HideTime
	{
		set { m_HideTimer.StartTime = value; }
	}

	/// <summary>
	/// Starts filling the gauge, or stops it and hides the button.
	/// </summary>
	public bool AcceptInput
	{
		set
		{
			m_AcceptInput = value;
			m_HideTimer.Stop();
			m_BoostButton.SetActive(false);
			if (m_AcceptInput)
			{
				m_FillTimer.Start();
			}
			else
			{
				m_FillTimer.Stop();
			}
		}
	}

	protected override void Start()
	{
		base.Start();

		m_BoostButton.SetActive(false);
		m_FillTimer.IsHandlingPauseManager = true;
		m_FillTimer.m_OnDone = delegate()
		{
			m_BoostButton.SetActive(true);
			m_HideTimer.Start();
		};
		m_HideTimer.IsHandlingPauseManager = true;
		m_HideTimer.m_OnDone = delegate()
		{
			Refill(eTapGaugeEvents.MISSED);
		};
	}

	private void Update()
	{
		m_FillTimer.Update();
		m_HideTimer.Update();
	}

	/// <summary>
	/// A click on the shown boost button is a hit.
	/// </summary>
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);

		UIButton button = subject as UIButton;
		if (m_AcceptInput && button != null && button.IsFired(subject, args))
		{
			m_HideTimer.Stop();
			Refill(eTapGaugeEvents.HIT);
		}
	}

	private void Refill(eTapGaugeEvents gaugeEvent)
	{
		m_BoostButton.SetActive(false);
		m_FillTimer.Start();
		NotifyObservers(gaugeEvent);
	}
}
