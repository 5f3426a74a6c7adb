/*
 * A placeholder archery state whose overrides only call the base class and which returns no next
 * state id.
 */
using UnityEngine;

public class ArcheryDefaultState : ArcheryState
{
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

    public override string GetNextStateId()
    {
        return null;
    }
}
