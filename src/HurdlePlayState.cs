/*
 * Hurdle play state that switches the activity to the intro state on begin; its other overrides
 * only call the base.
 */
using UnityEngine;

public class HurdlePlayState : GameFlowPlayState
{	
	public HurdlePlayState() 
	{}
	
	public override void OnBegin()
	{
		base.OnBegin();
		
		m_ActivityContext.SetCurrentState(eHurdleStateId.INTRO_STATE);
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
	}
	
	public override void UpdateState()
	{
		base.UpdateState();
	}
	
	public override string GetNextStateId()
	{
		return base.GetNextStateId();
	}
}
