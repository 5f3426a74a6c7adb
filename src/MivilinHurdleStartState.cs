/*
 * Plays the start animation and marks itself done at once in OnBegin, so control passes straight
 * to the run state while the animation plays on.
 */
using UnityEngine;

public class MivilinHurdleStartState : MivilinHurdleState
{
	private const float JUMP_HEIGHT = 0.5f;
	
	public MivilinHurdleStartState() 
	{}
	
	public override void OnBegin()
	{
		base.OnBegin();
		
		m_MivilinHurdleContext.m_MivilinPuppet.animation.Play("start");
		
		m_IsDone = true;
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
		return eMivilinHurdleStateId.RUN_STATE;
	}
}
