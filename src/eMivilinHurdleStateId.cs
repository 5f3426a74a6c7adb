/*
 * Type-safe enum of the character's hurdle states used by the state classes. In the flow they
 * drive, prepare leads to start, and start leads to run. Run leads to jump, slide, a penalty,
 * prepare or finish. The implicit operator converts a string through
 * TypeSafeEnum.ImplicitOperator, and the as cast yields null if the result is not of this type.
 */
using UnityEngine;

public class eMivilinHurdleStateId : TypeSafeEnum 
{
	public static readonly eMivilinHurdleStateId PREPARE_STATE 		= new eMivilinHurdleStateId();
	public static readonly eMivilinHurdleStateId START_STATE 			= new eMivilinHurdleStateId();
	public static readonly eMivilinHurdleStateId RUN_STATE			= new eMivilinHurdleStateId();
	public static readonly eMivilinHurdleStateId JUMP_STATE			= new eMivilinHurdleStateId();
	public static readonly eMivilinHurdleStateId JUMPPENALTY_STATE	= new eMivilinHurdleStateId();
	public static readonly eMivilinHurdleStateId RUNPENALTY_STATE		= new eMivilinHurdleStateId();
	public static readonly eMivilinHurdleStateId FINISH_STATE			= new eMivilinHurdleStateId();
	public static readonly eMivilinHurdleStateId SLIDE_STATE			= new eMivilinHurdleStateId();
	
	public static implicit operator eMivilinHurdleStateId(string value) { return TypeSafeEnum.ImplicitOperator(value) as eMivilinHurdleStateId; }
}
