using UnityEngine;

/// <summary>
/// A score pop-up: it shows its points where they were made, flies to the score display, adds its
/// points to the current score when it arrives, and ends.
/// </summary>
public class AnimatedScore : AnimatedFont
{
	private const float HOLD_TIME = 0.4f;
	private const float FLIGHT_TIME = 0.6f;

	/// <summary>
	/// Sparks played where the pop-up appears.
	/// </summary>
	public ParticleSystem m_Sparks;

	private float m_Score;
	private Vector3 m_From;
	private Vector3 m_To;
	private float m_Time;
	private bool m_IsPlaying;

	/// <summary>
	/// Shows a score at a position and starts its flight to the score display.
	/// </summary>
	public void Play(float score, eAnimatedFontSize size, Vector3 from, Vector3 to, bool emitSpark)
	{
		SetSize(size);
		m_Score = score;
		m_From = from;
		m_To = to;
		m_Time = 0f;
		m_IsPlaying = true;
		transform.position = from;
		m_Text.text = string.Format("{0:0}", score);

		if (emitSpark)
		{
			m_Sparks.transform.position = from;
			m_Sparks.Play();
		}
	}

	protected override void Update()
	{
		base.Update();
		if (!m_IsPlaying || PauseManager.Instance.IsPaused)
		{
			return;
		}

		// The score holds still, then flies to the display.
		m_Time += Time.deltaTime;
		transform.position = Vector3.Lerp(m_From, m_To, (m_Time - HOLD_TIME) / FLIGHT_TIME);

		if (m_Time >= HOLD_TIME + FLIGHT_TIME)
		{
			m_IsPlaying = false;
			ActivityManager.Instance.CurrentScore += m_Score;
			OnAnimationDone();
		}
	}
}
