/*
 * Shows a score popup. PlayReward activates the reward, plays its in animation, writes the score
 * followed by "!" and plays the next sound from a wrapping list. Animation events drive the rest:
 * intro completion plays idle and starts a 0.5 s timer whose end plays out, and outro completion
 * hides the reward.
 */
using UnityEngine;
using System.Collections.Generic;
using TelraTia.Extensions;

public class ProgressiveReward : MonoBehaviour
{
	private const float IDLE_TIMER = 0.5f;
	
	public GameObject m_Reward;
	public Animation m_RewardAnimation;
	
	public GameObject m_AnimatedNullObject;
	public GameObject m_TextContainer;
	public TextMesh m_Text;
	public List<AudioClip> m_SequentialScoreSFX;
	
	private int	 m_CurrentScoreSFX;
	
	private Timer m_IdleTimer = new Timer(IDLE_TIMER);
	
	protected void Awake()
	{	
		m_IdleTimer.IsHandlingPauseManager = true;
		m_IdleTimer.m_OnDone = ()=>{
			m_RewardAnimation.Play("out");
		};
		
		// The text is reparented under the animated null and its local values reset, so it follows
		// that object's animation.
		m_TextContainer.transform.parent = m_AnimatedNullObject.transform;
		m_TextContainer.transform.ResetLocalValues();
	}
	
	protected void Update()
	{
		m_IdleTimer.Update();
	}
	
	protected void OnDestroy()
	{
		if(m_IdleTimer != null)
		{
			m_IdleTimer.m_OnDone = null;
			m_IdleTimer = null;
		}
	}
	
	// Called from code.
	public void PlayReward(float score)
	{
		m_Reward.SetActive(true);
		m_RewardAnimation.Play("in");
		m_Text.text = score + "!";
		
		if(m_SequentialScoreSFX != null && m_SequentialScoreSFX.Count > 0)
		{
			AudioManager.Instance.PlaySFX(m_SequentialScoreSFX[m_CurrentScoreSFX]);
			// With three clips, successive rewards play clips 0, 1, 2, 0 and so on.
			m_CurrentScoreSFX = (m_CurrentScoreSFX + 1) % m_SequentialScoreSFX.Count;
		}
	}
	
	// Callbacks assigned manually in inspector.
	
	public void OnIntroCompleted()
	{
		m_RewardAnimation.Play("idle");
		m_IdleTimer.Start();
	}
	
	public void OnOutroCompleted()
	{
		m_Reward.SetActive(false);
	}
	
	private void OnPlayOutro()
	{
		m_RewardAnimation.Play("out");
	}
}
