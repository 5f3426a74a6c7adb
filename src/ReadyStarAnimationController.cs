/*
 * Shows the arrow-ready animation and plays its start clip. OnStartAnimationDone loops the cycle
 * clip, and stopping hides the animation again.
 */
using UnityEngine;

public class ReadyStarAnimationController : MonoBehaviour
{
	public Animation m_Animation;
	
	public void PlayReadyArrowAnimation()
	{
		m_Animation.gameObject.SetActive(true);
		m_Animation.Play("ArrowReadyStart");
	}
	
	public void StopReadyArrowAnimation()
	{
		m_Animation.Stop ();
		m_Animation.gameObject.SetActive(false);
	}
	
	public void OnStartAnimationDone()
	{
		m_Animation.Play ("ArrowReadyCycle");
	}
	
}
