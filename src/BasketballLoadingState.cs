using UnityEngine;

/// <summary>
/// Finishes at once; the next state is supplied elsewhere, since this returns no next id.
/// </summary>
public class BasketballLoadingState : BasketballState
{
	public override void OnBegin()
	{
		base.OnBegin();
		
		// Hide hint in case it is on; the tutorial will determine if it
		// is shown later.
		m_BasketballContext.HideHint();
		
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
		return null;
	}
}
