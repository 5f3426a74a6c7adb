/*
 * Base class for ski activity states. Awake copies the inspector's state id into StateId, and
 * Start caches the current context as a SkiContext. By default a state names no next state.
 */
using UnityEngine;

public class SkiState : ActivityState
{
	[TypeSafeEnum(typeof(eSkiStateId))]
	public string m_SkiStateId;

	protected SkiContext m_SkiContext;

    public SkiState()
    {
    }
    
    protected virtual void Awake ()
	{
		StateId = m_SkiStateId;
	}

	protected override void Start()
	{
		base.Start ();

		// `as` leaves m_SkiContext null if the current context is not a SkiContext.
		m_SkiContext = m_CurrentContext as SkiContext;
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
