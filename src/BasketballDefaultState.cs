using UnityEngine;

/// <summary>
/// Idle state entered after the outro; it only leaves when the outro sets the state.
/// </summary>
public class BasketballDefaultState : BasketballState
{
	public override void OnBegin()
	{
		base.OnBegin();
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
		// Doesn't go anywhere because it waits for the outro state to call setcurrentstate.
		return eBasketballStateId.OUTRO_STATE;
	}
}
