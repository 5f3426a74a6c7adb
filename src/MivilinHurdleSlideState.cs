/*
 * Runs a one-second slide. On begin it starts a slide timer and a 0.2 s delay timer, cross-fades
 * to slide_start and plays the slide sound. The delay timer switches to the slide_idle loop, and
 * the slide timer ends the state toward run. Both timers advance only in UpdateState and follow
 * the pause manager. A collision during the slide ends it with the jump penalty.
 */
using UnityEngine;

public class MivilinHurdleSlideState : MivilinHurdleState
{
	private const float SLIDE_DURATION					= 1f;
	private const float DELAY_BEFORE_IDLE_ANIMATION		= 0.2f;
	protected Timer m_SlideTimer						= new Timer(SLIDE_DURATION);
	protected Timer m_DelayBeforeIdleAnimationTimer 	= new Timer(DELAY_BEFORE_IDLE_ANIMATION);
	
	
	public MivilinHurdleSlideState() 
	{}
	
	protected override void Start()
	{
		base.Start();
		
		m_SlideTimer.IsHandlingPauseManager = true;
		m_SlideTimer.m_OnDone = ()=>{
			m_IsDone = true;
			m_NextState = eMivilinHurdleStateId.RUN_STATE;
		};
		
		m_DelayBeforeIdleAnimationTimer.IsHandlingPauseManager = true;
		m_DelayBeforeIdleAnimationTimer.m_OnDone = ()=>{
			m_MivilinHurdleContext.m_MivilinPuppet.animation.Play("slide_idle");
		};
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		// Clearing the callbacks on destroy stops the timers from holding references to this
		// state.
		m_SlideTimer.m_OnDone 	= null;
		m_SlideTimer 			= null;
		
		m_DelayBeforeIdleAnimationTimer.m_OnDone	= null;
		m_DelayBeforeIdleAnimationTimer				= null;
	}
	
	public override void OnBegin()
	{
		base.OnBegin();
		
		// Handle flow.
		m_SlideTimer.Start();
		m_DelayBeforeIdleAnimationTimer.Start();
		
		// Handle animations.
		m_MivilinHurdleContext.m_MivilinPuppet.animation.CrossFade("slide_start", 0.1f);
		
		// Handle SFX.
		AudioManager.Instance.PlaySFX(m_MivilinHurdleContext.m_SlideSFX);
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
	}
	
	public override void UpdateState()
	{
		base.UpdateState();
		
		// Update timers.
		m_SlideTimer.Update();
		m_DelayBeforeIdleAnimationTimer.Update();
	}
	
	public override string GetNextStateId()
	{
		return m_NextState;
	}
	
	public override void OnCollision()
	{
		base.OnCollision();
		
		// Next state
		m_IsDone    = true;
		m_NextState = eMivilinHurdleStateId.JUMPPENALTY_STATE;
	}
}
