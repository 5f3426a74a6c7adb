/*
 * Defines the jump activity's state ids as static instances of a TypeSafeEnum subclass, plus an
 * implicit conversion from a string. The conversion lets string fields such as
 * JumpState.m_JumpStateId be assigned where an eJumpStateId is expected.
 */
using UnityEngine;

public class eJumpStateId : TypeSafeEnum
{
    public static readonly eJumpStateId LOADING_STATE = new eJumpStateId();
    public static readonly eJumpStateId INTRO_STATE = new eJumpStateId();
    public static readonly eJumpStateId OUTRO_STATE = new eJumpStateId();
    public static readonly eJumpStateId DEFAULT_STATE = new eJumpStateId();
    public static readonly eJumpStateId COUNTDOWN_STATE = new eJumpStateId();
    public static readonly eJumpStateId START_STATE = new eJumpStateId();
    public static readonly eJumpStateId JUMP_IN_STATE = new eJumpStateId();
    public static readonly eJumpStateId IN_AIR_STATE = new eJumpStateId();
    public static readonly eJumpStateId JUMP_STATE = new eJumpStateId();
    public static readonly eJumpStateId END_STATE = new eJumpStateId();


    public static implicit operator eJumpStateId(string value)
    {
        // The as cast turns any result that is not an eJumpStateId into null.
        return ImplicitOperator(value) as eJumpStateId;
    }
}
