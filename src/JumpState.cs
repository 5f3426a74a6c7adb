/*
 * Serves as the base for the jump activity's states. Awake copies the id chosen in the inspector
 * into StateId, and Start caches the current context as a JumpContext for subclasses. The
 * lifecycle overrides only run the base logic, and GetNextStateId returns null unless a subclass
 * overrides it.
 */
using UnityEngine;

public class JumpState : ActivityState 
{
	//-------------------------------------------------------------------------------------------------
	// Member Variables
	//-------------------------------------------------------------------------------------------------
    [TypeSafeEnumAttribute(typeof(eJumpStateId))]
    public string m_JumpStateId;

    protected JumpContext m_JumpContext;


	//-------------------------------------------------------------------------------------------------
	// Methods
	//-------------------------------------------------------------------------------------------------

    #region Activity State Methods

    protected virtual void Awake()
    {
        // Awake runs before Start, so StateId is set before the context is cached.
        StateId = m_JumpStateId;
    }

    protected override void Start()
    {
        base.Start();
        // The as cast yields null when the context is not a JumpContext, and subclass code that
        // uses m_JumpContext would then throw.
        m_JumpContext = m_CurrentContext as JumpContext;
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
    #endregion
}
