/*
 * Base class for sprint activity states. Awake copies the inspector's state id into StateId, and
 * Start caches the current context as a SprintContext. By default a state names no next state.
 */
using UnityEngine;

public class SprintState : ActivityState
{
	[TypeSafeEnum(typeof(eSprintStateId))]
	public string m_SprintStateId;

	protected SprintContext m_SprintContext;

    public SprintState()
    {
    }
    
    protected virtual void Awake ()
	{
		StateId = m_SprintStateId;
	}

	protected override void Start()
	{
		base.Start ();

		// `as` leaves m_SprintContext null when the context is not a SprintContext.
		m_SprintContext = m_CurrentContext as SprintContext;
	}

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
		return null;
	}
}
