/// <summary>
/// Where the skier stays once the activity is over.
/// </summary>
public class SkiDefaultState : SkiState
{
}
