/*
 * Plays the failed-slide penalty after a hurdle hit. The character slides at 1.3 times the minimum
 * speed, any upward velocity is cancelled, and slide_lose plays at half speed. The puppet's
 * slide-start callback switches to the idle loop and starts a one-second timer. While that timer
 * runs, horizontal speed is multiplied by 0.9 each frame, and when it ends the end animation
 * plays. The slide-end callback finishes the state, which goes to finish if the race is over and
 * to run otherwise.
 */
using UnityEngine;

public class MivilinHurdleRunPenaltyState : MivilinHurdleState
{
	private const float FAIL_SLIDE_DURATION = 1f;
	private const float SLIDE_ANIMATION_SLOWDOWN_PERCENT = 0.9f;
	private Timer m_SlideTimer = new Timer(FAIL_SLIDE_DURATION);
	
	public MivilinHurdleRunPenaltyState() 
	{}
	
	protected override void Start()
	{
		base.Start();
		
		m_SlideTimer.m_OnDone = ()=>{
			m_MivilinHurdleContext.m_MivilinPuppet.animation.Play("slide lose end");
		};
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		m_SlideTimer.m_OnDone = null;
	}
	
	public override void OnBegin()
	{
		base.OnBegin();
		
		m_MivilinHurdleContext.m_MivilinPuppet.animation.Play("slide_lose");
		m_MivilinHurdleContext.m_MivilinPuppet.animation["slide_lose"].speed = 0.5f;
		
		// Only upward motion is cleared, so a falling character keeps descending.
		if(m_MivilinHurdleContext.PhysicData.velocity.y > 0) // Only in jump state.
		{
			m_MivilinHurdleContext.PhysicData.velocity.y = 0;
		}
		m_MivilinHurdleContext.PhysicData.velocity.x = m_MivilinHurdleContext.MivilinMinSpeed * 1.3f;
		
		// Handle SFX.
		AudioManager.Instance.PlaySFX(m_MivilinHurdleContext.m_RandomBodyFallSFX);
		
		// Handle Animations.
		m_MivilinHurdleContext.m_HurdlePuppet.m_OnSlideFailStartCompleted += OnSlideFailStartCompleted;
		// Both handlers are removed in OnEnd, so repeated penalties don't stack subscriptions.
		m_MivilinHurdleContext.m_HurdlePuppet.m_OnSlideFailEndCompleted	+= OnSlideFailEndCompleted;
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
		
		// Remove subscription from animations.
		m_MivilinHurdleContext.m_HurdlePuppet.m_OnSlideFailStartCompleted -= OnSlideFailStartCompleted;
		m_MivilinHurdleContext.m_HurdlePuppet.m_OnSlideFailEndCompleted 	-= OnSlideFailEndCompleted;
	}
	
	public override void UpdateState()
	{
		base.UpdateState();
		
		m_SlideTimer.Update();
		
        // The decay is per frame, not per second. At 60 frames over the one-second timer, speed
        // falls to 0.9^60, under 0.2 percent of its start.
        if (m_SlideTimer.IsStarted && !m_SlideTimer.IsDone)
        {
		    m_MivilinHurdleContext.PhysicData.velocity.x *= SLIDE_ANIMATION_SLOWDOWN_PERCENT; // Slowdown in cool down of slide state.
        }
	}
	
	public override string GetNextStateId()
	{
		if(m_MivilinHurdleContext.IsRaceOver) { return eMivilinHurdleStateId.FINISH_STATE; }
		else 								{ return eMivilinHurdleStateId.RUN_STATE; 	}
	}
	
	private void OnSlideFailStartCompleted()
	{
		m_MivilinHurdleContext.m_MivilinPuppet.animation.Play("slide lose idle");
		m_SlideTimer.Start();
	}
	
	private void OnSlideFailEndCompleted()
	{
		m_IsDone = true;
	}
}
