using UnityEngine;

/// <summary>
/// Ids of the race flow of the sprint and hurdle activities, from loading through outro.
/// </summary>
public class eSprintStateId : TypeSafeEnum
{
	public static readonly eSprintStateId LOADING_STATE		= new eSprintStateId();
	public static readonly eSprintStateId INTRO_STATE		= new eSprintStateId();
	public static readonly eSprintStateId COUNTDOWN_STATE	= new eSprintStateId();
	public static readonly eSprintStateId RUN_STATE			= new eSprintStateId();
	public static readonly eSprintStateId OUTRO_STATE		= new eSprintStateId();

	/// <summary>
	/// Lets string ids, such as the inspector field, convert to this type.
	/// </summary>
	public static implicit operator eSprintStateId(string value) { return TypeSafeEnum.ImplicitOperator(value) as eSprintStateId; }
}
