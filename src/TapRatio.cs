using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The rate of the player's taps on the sprint button, as a share of the rate that gives full speed: the taps of
/// the last second count. -1 while none has been counted in that second.
/// </summary>
public class TapRatio : Observer
{
	private const float SAMPLE_TIME = 1f;
	private const float FULL_SPEED_TAPS_PER_SECOND = 8f;

	/// <summary>
	/// The hint showing the player where to tap.
	/// </summary>
	public Animation m_ButtonHint;

	private bool m_ClampTapRatio;
	private bool m_IsSampling;
	private List<float> m_TapTimes = new List<float>();

	/// <summary>
	/// Whether the ratio is kept at 1 at most; unclamped, faster taps give more than full speed.
	/// </summary>
	public bool ClampTapRatio
	{
		set { m_ClampTapRatio = value; }
	}

	/// <summary>
	/// Taps per second over the full-speed rate; -1 with no tap in the last second.
	/// </summary>
	public float TapRateRatio
	{
		get
		{
			m_TapTimes.RemoveAll(tapTime => tapTime <= Time.time - SAMPLE_TIME);
			if (m_TapTimes.Count == 0)
			{
				return -1f;
			}
			float ratio = m_TapTimes.Count / SAMPLE_TIME / FULL_SPEED_TAPS_PER_SECOND;
			return m_ClampTapRatio ? Mathf.Min(ratio, 1f) : ratio;
		}
	}

	/// <summary>
	/// Starts counting the sprint button's taps, from none.
	/// </summary>
	public void BeginSamplingTapRateRatio()
	{
		m_TapTimes.Clear();
		m_IsSampling = true;
	}

	/// <summary>
	/// Stops counting and forgets the taps: the ratio is -1 from now on.
	/// </summary>
	public void StopSamplingTapRateRatio()
	{
		m_IsSampling = false;
		m_TapTimes.Clear();
	}

	/// <summary>
	/// A touch going down on the sprint button is a tap.
	/// </summary>
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);

		UIButton button = subject as UIButton;
		if (m_IsSampling && button != null && button.IsDown(subject, args))
		{
			m_TapTimes.Add(Time.time);
		}
	}
}
