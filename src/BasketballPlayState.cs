/// <summary>
/// Class that handles the Basketball Play state
/// </summary>
public class BasketballPlayState : GameFlowPlayState
{
	/// <summary>
	/// OnBegin callback
	/// </summary>
    public override void OnBegin()
    {
        base.OnBegin();

		// Entering the game flow play state starts the basketball machine at its intro.
		m_ActivityContext.SetCurrentState(eBasketballStateId.INTRO_STATE);
    }
}
