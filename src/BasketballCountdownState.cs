/*
 * Starts the activity countdown on entry and ends the state once that countdown notifies it; on
 * leaving, shows the drag hint before input begins.
 */
using UnityEngine;

public class BasketballCountdownState : BasketballState
{
	[SerializeField] ActivityCountdown m_Countdown = null;
	
	//---------------------------------
	public override void OnBegin()
	{
		base.OnBegin();
		
		m_Countdown.Begin();
	}
	
	//---------------------------------
	public override void OnEnd()
	{
		base.OnEnd();
		m_BasketballContext.PlayHint();
	}
	
	//---------------------------------
	public override string GetNextStateId()
	{
		return eBasketballStateId.INPUT_STATE;
	}
	
	//---------------------------------
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);
		
		// If subject is ActivityCountdown, command has completed.
		if(subject == m_Countdown)
		{
			// Only the assigned countdown ends the state; other notifications just go to the base.
			m_IsDone = true;
		}
	}
}
