/// <summary>
/// Ski state ids; each instance is a distinct reference.
/// </summary>
public class eSkiStateId : TypeSafeEnum
{
    public static readonly eSkiStateId LOADING_STATE = new eSkiStateId();
    public static readonly eSkiStateId INTRO_STATE = new eSkiStateId();
    public static readonly eSkiStateId OUTRO_STATE = new eSkiStateId();
    public static readonly eSkiStateId DEFAULT_STATE = new eSkiStateId();
    public static readonly eSkiStateId START_STATE = new eSkiStateId();
    public static readonly eSkiStateId RAMP_STATE = new eSkiStateId();
    public static readonly eSkiStateId JUMP_STATE = new eSkiStateId();
    public static readonly eSkiStateId FLYING_STATE = new eSkiStateId();
    public static readonly eSkiStateId LANDING_STATE = new eSkiStateId();

    public eSkiStateId() {}

    // C# does not allow for strict typedef's so this operator will allow C# to break the type system at compile time.
    public static implicit operator eSkiStateId (string value)
    {
        // Yields null when the string does not resolve to an eSkiStateId.
        return TypeSafeEnum.ImplicitOperator(value) as eSkiStateId;
    }
}
