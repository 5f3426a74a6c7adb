using UnityEngine;

/// <summary>
/// Base for the character states; subclasses set m_NextState and m_IsDone.
/// </summary>
public class MivilinHurdleState : State 
{		
	[TypeSafeEnumAttribute(typeof(eMivilinHurdleStateId))]
	public string m_MivilinHurdleStateId;
	
	protected MivilinHurdleContext 	m_MivilinHurdleContext;
	protected string 				m_NextState;
	
	//---------
	//-- private methods
	//---------
	
	public MivilinHurdleState() 
	{}
	
	// Awake used to link stateId.
	protected virtual void Awake()
	{
		// The inspector-chosen id becomes the state id before the state is registered.
		StateId = m_MivilinHurdleStateId;
	}
	
	// Start is called after awake and before the state is started (Begin) and after linking stateId with state(dictionaryRegistration).
	protected override void Start()
	{
		base.Start();
		
		// Stays null if the context is not a MivilinHurdleContext, and every subclass uses it.
		m_MivilinHurdleContext  = m_CurrentContext as MivilinHurdleContext;
	}
	
	
	//---------
	//-- public methods
	//---------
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
		return m_NextState;
	}
	
	// Action handlers.
	public virtual void OnJump()
	{}
	
	public virtual void OnSlide()
	{}
	
	public virtual void OnBoost()
	{}
	
	public virtual void OnCollision()
	{}
}
