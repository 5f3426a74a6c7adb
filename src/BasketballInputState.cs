/*
 * Waits for the player's throw. It enables the current ball, restores its opacity and listens to
 * it. When the ball notifies with a bool, the state starts the game timer if needed, unhooks and
 * disables the ball, plays the throw animation and ends. Meanwhile an inactivity timer replays the
 * hint and a voice line at growing intervals.
 */
using UnityEngine;

public class BasketballInputState : BasketballState
{
	const float HINT_INACTIVITY_TIME_SHORT = 2;
	const float HINT_INACTIVITY_TIME_MEDIUM = 10;
	const float HINT_INACTIVITY_TIME_LONG = 20;
	Timer m_HintTimer = new Timer(HINT_INACTIVITY_TIME_SHORT);
	
	public override void OnBegin()
	{
		base.OnBegin();
		
		m_BasketballContext.m_CurrentBall.Enabled = true;
		m_BasketballContext.m_CurrentBall.RegisterObserver(this);
		
		// Set alpha ball back to 1 because of the ball's recharging state - we need to update it as early as possible.
		Color ballColor = m_BasketballContext.m_CurrentBall.renderer.material.color;
		ballColor.a = 1.0f;
		m_BasketballContext.m_CurrentBall.renderer.material.color = ballColor;
		
		m_HintTimer.IsHandlingPauseManager = true;
		m_HintTimer.m_OnDone = OnInactivityHint;
		// OnEnd clears m_PlayHintVOs, so the inactivity hints can run only on the first input
		// state, and only while the next trophy is bronze.
		if(m_BasketballContext.m_PlayHintVOs && TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity) == GameEnums.eTrophy.BRONZE)
		{
			m_HintTimer.Start();
		}
	}
	
	public override void OnEnd()
	{
		base.OnEnd();

		
		m_BasketballContext.HideHint();
		m_HintTimer.Stop();
		m_BasketballContext.m_PlayHintVOs = false;
	}
	
	public override void UpdateState()
	{
		base.UpdateState();
		
		m_HintTimer.Update();
	}
	
	public override string GetNextStateId()
	{
		return eBasketballStateId.GAME_RECHARGE_STATE;
	}
	
	//---------------------------------------
	// Behavior when the user has been inactive for
	// a certain amount of time.
	private void OnInactivityHint()
	{
		m_BasketballContext.PlayHint();
		
		VOController.Instance.PlayVO(VOConstants.BASKETBALL_INACTIVITY);
		
		// The intervals escalate from 2 s to 10 s to 20 s and then repeat every 20 s; the int cast
		// lets the float start time match the constant cases.
		switch((int)m_HintTimer.StartTime)
		{
			case (int)HINT_INACTIVITY_TIME_SHORT:
			{
				m_HintTimer.StartTime = HINT_INACTIVITY_TIME_MEDIUM;
				m_HintTimer.Start();
				break;
			}
			case (int)HINT_INACTIVITY_TIME_MEDIUM:
			{
				m_HintTimer.StartTime = HINT_INACTIVITY_TIME_LONG;
				m_HintTimer.Start();
				break;
			}
			case (int)HINT_INACTIVITY_TIME_LONG:
			{
				m_HintTimer.Start();
				break;
			}
		}
	}

	public override void OnNotify(ISubject subject, object args)
	{
		// Notifications are ignored unless the state is running.
		if(!m_IsRunning)
		{
			return;
		}
		
		base.OnNotify(subject, args);

		if(subject is BasketballSwipeDetector && args is bool)
		{
			// Handle dropping the ball.
			if(!m_BasketballContext.GameTimer.IsStarted)
			{
				// The first throw starts the session timer; later throws find it already started.
				m_BasketballContext.StartTimer();
			}
			m_BasketballContext.m_CurrentBall.UnregisterObserver(this);
			m_BasketballContext.m_CurrentBall.Enabled = false;
			m_BasketballContext.m_Hand.PlayThrowBallAnimation();
			
			m_IsDone = true;
		}
	}
}
