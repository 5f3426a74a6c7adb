/*
 * Puts the character back at its start position with the prepare animation and no horizontal
 * speed. It then waits until the tap ratio rises above -1 and hands off to the start state.
 */
using UnityEngine;

public class MivilinHurdlePrepareState : MivilinHurdleState
{
	public MivilinHurdlePrepareState() 
	{}
	
	public override void OnBegin()
	{
		base.OnBegin();
		
		m_MivilinHurdleContext.m_MivilinContainer.transform.localPosition = m_MivilinHurdleContext.m_MivilinPosition;
		m_MivilinHurdleContext.m_MivilinPuppet.animation.CrossFade("prepare", 0.2f);
		
		m_MivilinHurdleContext.PhysicData.velocity.x = 0;
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
	}
	
	public override void UpdateState()
	{
		base.UpdateState();
		
		// -1 is the value the run state maps to a zero target speed.
		if(m_MivilinHurdleContext.m_TapRatio.TapRateRatio > -1)
		{
			m_IsDone = true;
		}
	}
	
	public override string GetNextStateId()
	{
		return eMivilinHurdleStateId.START_STATE;
	}
}
