using UnityEngine;

/// <summary>
/// The race time: counts the seconds the run state updates it.
/// </summary>
public class TrackTime : MonoBehaviour
{
	private float m_Time;

	/// <summary>
	/// Back to zero, at the start of the race.
	/// </summary>
	public void ResetTimer()
	{
		m_Time = 0f;
	}

	/// <summary>
	/// Adds the frame's time.
	/// </summary>
	public void UpdateTimer()
	{
		m_Time += Time.deltaTime;
	}

	/// <summary>
	/// The seconds counted since the reset.
	/// </summary>
	public float GetTime()
	{
		return m_Time;
	}
}
