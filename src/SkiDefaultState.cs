/// <summary>
/// A placeholder state that is never done and names no next state.
/// </summary>
public class SkiDefaultState : SkiState
{
}
