/// <summary>
/// Class that handles the GameFlow Loading state
/// </summary>
public class GameFlowLoadingState : GameFlowState
{
	/// <summary>
	/// OnBegin callback
	/// </summary>
    public override void OnBegin()
    {
        base.OnBegin();
		
		// Loading is started and the state finishes at once, without waiting for loading to
		// complete.
		m_GameFlowContext.m_ActivityContext.BeginLoadingState();

		m_IsDone = true;
    }

	/// <summary>
	/// OnEnd callback
	/// </summary>
    public override void OnEnd()
    {
        base.OnEnd();
    }

	/// <summary>
	/// Handle the state updating
	/// </summary>
    public override void UpdateState()
    {
        base.UpdateState();
    }

	/// <summary>
	/// Get the next state id
	/// </summary>
	/// <returns>The next state id</returns>
    public override string GetNextStateId()
    {
		// Character choice is skipped when one is already selected.
		if (ActivityManager.Instance.IsCharacterSelected == true)
		{
			return eGameFlowStateId.PLAY_STATE;
		}
		else
		{
			return eGameFlowStateId.CHARACTER_STATE;
		}
    }
	
	/// <summary>
	/// OnNotify callback
	/// </summary>
	/// <param name="subject">Subject that called the notification</param>
	/// <param name="args">Arguments of the notification</param>
    public override void OnNotify(ISubject subject, object args)
    {
        base.OnNotify(subject, args);
    }
}
