/*
 * Type-safe enum of the hurdle game's top-level states: loading, intro, countdown, run and outro.
 * The implicit operator turns a string into the matching instance through
 * TypeSafeEnum.ImplicitOperator, and the as cast yields null if the result is of another type.
 */
using UnityEngine;

public class eHurdleStateId : TypeSafeEnum 
{
	public static readonly eHurdleStateId LOADING_STATE = new eHurdleStateId();
	public static readonly eHurdleStateId INTRO_STATE 	= new eHurdleStateId();
	public static readonly eHurdleStateId COUNTDOWN_STATE	= new eHurdleStateId();
	public static readonly eHurdleStateId RUN_STATE		= new eHurdleStateId();
	public static readonly eHurdleStateId OUTRO_STATE	= new eHurdleStateId();
	
	public static implicit operator eHurdleStateId(string value) { return TypeSafeEnum.ImplicitOperator(value) as eHurdleStateId; }
}
