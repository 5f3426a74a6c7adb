/// <summary>
/// Nothing to load: the context builds the ramp as the play begins.
/// </summary>
public class SkiLoadingState : SkiState
{
}
