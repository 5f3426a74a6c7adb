/*
 * Declares the archery state ids as static instances of a TypeSafeEnum subclass. States return
 * these fields as their next state ids, and the implicit operator converts a string back into an
 * eArcheryStateId through TypeSafeEnum.ImplicitOperator.
 */
using UnityEngine;

/*
C# doesn't have Enums as powerful as Java, so this is the way
suggested by M$ to simulate enums...
*/
public class eArcheryStateId : TypeSafeEnum
{
    public static readonly eArcheryStateId LOADING_STATE     = new eArcheryStateId();
    public static readonly eArcheryStateId INTRO_STATE      = new eArcheryStateId();
    public static readonly eArcheryStateId OUTRO_STATE      = new eArcheryStateId();
    public static readonly eArcheryStateId DEFAULT_STATE    = new eArcheryStateId();
    public static readonly eArcheryStateId AIMING_STATE     = new eArcheryStateId();
    public static readonly eArcheryStateId PROJECTILE_STATE = new eArcheryStateId();
    public static readonly eArcheryStateId TARGET_HIT_STATE = new eArcheryStateId();
    public static readonly eArcheryStateId FAIL_STATE       = new eArcheryStateId();
    public static readonly eArcheryStateId MOVE_TARGET_STATE = new eArcheryStateId();
    
    public static implicit operator eArcheryStateId(string value)
    {
        // The `as` cast yields null when the result is not an eArcheryStateId.
        return ImplicitOperator(value) as eArcheryStateId;
    }
}
