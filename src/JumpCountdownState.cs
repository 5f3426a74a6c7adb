/*
 * Starts the activity countdown on entry and finishes when that countdown notifies; the next state
 * is START_STATE.
 */
using UnityEngine;

public class JumpCountdownState : JumpState
{
	[SerializeField]
	private ActivityCountdown m_Countdown;
	
	public override void OnBegin()
	{
		base.OnBegin();
		
		m_Countdown.Begin();
	}
	
	public override string GetNextStateId()
	{
		return eJumpStateId.START_STATE;
	}

	#region Observer functions
	
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);
		
		if(subject == m_Countdown)
		{
			m_IsDone = true;
		}
	}
	
	#endregion
}
