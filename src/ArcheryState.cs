/*
 * The base class for archery states. Awake takes the state id from the serialized
 * m_ArcheryStateId, and Start caches the current context as an ArcheryContext for subclasses to
 * use through m_ArcheryContext.
 */
using UnityEngine;

public class ArcheryState : ActivityState
{
    [TypeSafeEnum(typeof(eArcheryStateId))]
    public string m_ArcheryStateId;
    
	protected ArcheryContext m_ArcheryContext;       // the game context

	protected virtual void Awake()
    {
        StateId = m_ArcheryStateId;
    }

	protected override void Start()
	{
		base.Start ();

		// This is null if the context is not an ArcheryContext.
		m_ArcheryContext = m_CurrentContext as ArcheryContext;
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
