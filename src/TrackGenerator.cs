using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays out the race track: the finish line at the track's length and, on a hurdle track, the obstacles before it.
/// As the runner goes, it shows each obstacle's hint arrow and reports the obstacles the runner does not clear.
/// </summary>
public class TrackGenerator : MonoBehaviour
{
	/// <summary>
	/// The finish line, on the track as the runner is.
	/// </summary>
	public Transform m_FinishLine;

	/// <summary>
	/// The obstacles laid on the track, in this order, repeating; a sprint track has none.
	/// </summary>
	public List<Hurdle> m_HurdlePrefabs = new List<Hurdle>();

	/// <summary>
	/// Game metres from the start line to the first obstacle, and between two obstacles.
	/// </summary>
	public float m_FirstHurdleDistance = 10f;
	public float m_HurdleSpacing = 10f;

	/// <summary>
	/// The runner on this track.
	/// </summary>
	public MivilinHurdleContext m_MivilinHurdleContext;

	/// <summary>
	/// The hint arrows, shown before each obstacle.
	/// </summary>
	public ArrowHints m_ArrowHints;

	private List<Hurdle> m_Hurdles = new List<Hurdle>();
	private int m_NextHurdle;

	/// <summary>
	/// Lays out a track of that length in game metres.
	/// </summary>
	public void GenerateTrack(float trackLength)
	{
		m_FinishLine.localPosition = new Vector3(trackLength * PhysicsController.WORLD_UNITS_PER_METER, 0f, 0f);

		for (float distance = m_FirstHurdleDistance; m_HurdlePrefabs.Count > 0 && distance < trackLength; distance += m_HurdleSpacing)
		{
			Hurdle hurdle = Instantiate(m_HurdlePrefabs[m_Hurdles.Count % m_HurdlePrefabs.Count]);
			hurdle.transform.parent = transform;
			hurdle.transform.localPosition = new Vector3(distance * PhysicsController.WORLD_UNITS_PER_METER, 0f, 0f);
			m_Hurdles.Add(hurdle);
		}
	}

	/// <summary>
	/// Shows the next obstacle's arrow when the runner passes its hint activator; when the runner reaches the
	/// obstacle, hides the arrow and reports a collision unless the runner clears it.
	/// </summary>
	private void Update()
	{
		if (m_NextHurdle == m_Hurdles.Count)
		{
			return;
		}

		Hurdle hurdle = m_Hurdles[m_NextHurdle];
		Vector3 runnerPosition = m_MivilinHurdleContext.m_MivilinContainer.transform.position;
		if (hurdle.m_HintActivator.CheckCollision(runnerPosition))
		{
			m_ArrowHints.PlayHint(hurdle.m_HurdleType);
		}

		if (runnerPosition.x >= hurdle.collider.bounds.min.x)
		{
			m_NextHurdle++;
			m_ArrowHints.StopHint();
			if (!hurdle.IsClearedBy(runnerPosition, m_MivilinHurdleContext.CurrentState is MivilinHurdleSlideState))
			{
				m_MivilinHurdleContext.OnCollision(hurdle.m_HurdleType);
			}
		}
	}
}
