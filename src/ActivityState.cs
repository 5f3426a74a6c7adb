/*
 * Base class for activity states. Pause and Resume are empty hooks that ActivityContext forwards
 * to its current state, and by default no next state id is given.
 */
using UnityEngine;

public class ActivityState:State{

    public override void OnBegin ()
    {
        base.OnBegin ();
    }

    public override void OnEnd ()
    {
        base.OnEnd ();
    }

    public override void UpdateState ()
    {
        base.UpdateState ();
    }
	
	public override string GetNextStateId ()
	{
		return null;
	}
	
	public virtual void Pause()
	{
		
	}
	
	public virtual void Resume()
	{
		
	}
}
