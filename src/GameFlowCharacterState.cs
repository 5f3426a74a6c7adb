/// <summary>
/// Class that handles the GameFlow Character state
/// </summary>
public class GameFlowCharacterState : GameFlowState
{
	/// <summary>
	/// OnBegin callback
	/// </summary>
    public override void OnBegin()
    {
        base.OnBegin();
		
		// Opens the activity menu; the state stays until focus returns from that menu.
		FlowManager.Instance.TriggerAction("GO_TO_ACTIVITY_MENU", null, null);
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
        // After choosing a character the flow always goes to play.
        return eGameFlowStateId.PLAY_STATE;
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
	
	/// <summary>
	/// OnFocusGain callback
	/// </summary>
	public override void OnFocusGain()
	{
		// Regaining focus is taken to mean the menu has closed, so the state finishes.
		m_IsDone = true;
	}
}
