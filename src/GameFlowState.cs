using UnityEngine;

/// <summary>
/// A state of the game flow, held by its state machine, the GameFlowContext.
/// </summary>
public class GameFlowState : State
{
	[TypeSafeEnum(typeof(eGameFlowStateId))]
    public string m_GameFlowStateId;

    protected GameFlowContext m_GameFlowContext;

	/// <summary>
	/// Awake callback
	/// </summary>
    protected virtual void Awake()
    {
        // Set in Awake so the id exists before the context looks states up.
        StateId = m_GameFlowStateId;
    }
	
	/// <summary>
	/// Start callback
	/// </summary>
    protected override void Start()
    {
        base.Start();
        // Null if the owning context is not a GameFlowContext.
        m_GameFlowContext = m_CurrentContext as GameFlowContext;
    }
	
	/// <summary>
	/// OnBegin callback
	/// </summary>
    public override void OnBegin()
    {
        base.OnBegin();
    }

	/// <summary>
	/// OnEnd callback
	/// </summary>
    public override void OnEnd()
    {
        base.OnEnd();
    }

	/// <summary>
	/// Handle the state updating
	/// </summary>
    public override void UpdateState()
    {
        base.UpdateState();
    }

	/// <summary>
	/// Get the next state id
	/// </summary>
	/// <returns>The next state id</returns>
    public override string GetNextStateId()
    {
		// Null means no automatic transition.
		return null;
    }
	
	/// <summary>
	/// OnFocusGain callback
	/// </summary>
	public virtual void OnFocusGain()
	{
	}
	
	/// <summary>
	/// OnFocusLost callback
	/// </summary>
	public virtual void OnFocusLost()
	{
	}
}
