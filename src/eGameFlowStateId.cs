/// <summary>
/// Enumerated class to map my enums to strings only since can't extend C# enums
/// </summary>
public class eGameFlowStateId : TypeSafeEnum
{
	/// <summary>
	/// Each instance is one game flow state id, mapped to a string by TypeSafeEnum.
	/// </summary>
	public static readonly eGameFlowStateId LOADING_STATE = new eGameFlowStateId();
	public static readonly eGameFlowStateId CHARACTER_STATE = new eGameFlowStateId();
	public static readonly eGameFlowStateId PLAY_STATE = new eGameFlowStateId();
	public static readonly eGameFlowStateId RESULT_STATE = new eGameFlowStateId();

	/// <summary>
	/// The implicit operator allowing us to cast the enum to a string
	/// </summary>
	public static implicit operator eGameFlowStateId(string value)
	{
		// Returns null for a string that is no game flow state id.
		return ImplicitOperator(value) as eGameFlowStateId;
	}
}
