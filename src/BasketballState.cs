using UnityEngine;

/// <summary>
/// Class that handles the Basketball State state
/// </summary>
public class BasketballState : ActivityState
{
	/// <summary>
	/// Inspector value is limited to eBasketballStateId names; Awake copies it into StateId.
	/// </summary>
	[TypeSafeEnum(typeof(eBasketballStateId))]
    public string m_BasketballStateId;

	/// <summary>
	/// Set in Start from the shared context; it stays null if that context is not a
	/// BasketballContext.
	/// </summary>
	protected BasketballContext m_BasketballContext;

	/// <summary>
	/// Awake callback
	/// </summary>
    protected virtual void Awake()
    {
        // Done in Awake so the id is set before any Start that looks states up by id.
        StateId = m_BasketballStateId;
    }
	
	/// <summary>
	/// Start callback
	/// </summary>
    protected override void Start()
    {
        base.Start();
		// Subclasses must not use m_BasketballContext before this Start has run.
		m_BasketballContext = m_CurrentContext as BasketballContext;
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
        // Null means no automatic transition; subclasses override to chain states.
        return null;
    }
}

/// <summary>
/// Enumerate Basketball State Ids
/// </summary>
public class eBasketballStateId : TypeSafeEnum
{
	/// <summary>
	/// Each instance is a distinct id; the string form comes from TypeSafeEnum.
	/// </summary>
	public static readonly eBasketballStateId LOADING_STATE = new eBasketballStateId();
	public static readonly eBasketballStateId INTRO_STATE = new eBasketballStateId();
	public static readonly eBasketballStateId OUTRO_STATE = new eBasketballStateId();
	public static readonly eBasketballStateId DEFAULT_STATE = new eBasketballStateId();
	public static readonly eBasketballStateId COUNTDOWN_STATE = new eBasketballStateId();
	public static readonly eBasketballStateId INPUT_STATE = new eBasketballStateId();
	public static readonly eBasketballStateId GAME_RECHARGE_STATE = new eBasketballStateId();

	/// <summary>
	/// The implicit operator allowing us to cast the enum to a string
	/// </summary>
	public static implicit operator eBasketballStateId(string value)
	{
		// Returns null when the string maps to no basketball state id.
		return ImplicitOperator(value) as eBasketballStateId;
	}
}
