/*
 * Shows and plays the up arrow for jump hurdles or the down arrow for slide hurdles; StopHint
 * hides both and stops their animations.
 */
using UnityEngine;

public class ArrowHints : MonoBehaviour {

	public GameObject m_UpArrow;
	public GameObject m_DownArrow;

	public void PlayHint(Hurdle.eHurdleType hurdleType)
	{
		// Hurdle types other than these two show no arrow.
		switch(hurdleType)
		{
			case Hurdle.eHurdleType.JUMP:
				m_UpArrow.SetActive(true);
				m_UpArrow.animation.Play();
				break;
			case Hurdle.eHurdleType.SLIDE:
				m_DownArrow.SetActive(true);
				m_DownArrow.animation.Play();
				break;

		}
	}

	public void StopHint()
	{
		m_UpArrow.SetActive(false);
		m_DownArrow.SetActive(false);
		
		m_UpArrow.animation.Stop();
		m_DownArrow.animation.Stop();
	}
}
