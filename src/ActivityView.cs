/*
 * Connects an activity view to its game flow context. On load the view enters the loading state
 * and clears the failed-activity flag. Focus changes are forwarded to the flow context. The pause
 * button is hidden when a pause action passes through and shown again when focus returns from
 * pause.
 */
using System.Collections.Generic;
using UnityEngine;
using TelraTia.Extensions;

public class ActivityView : View
{
	public override void OnViewLoaded(Dictionary<string, object> parameters)
	{
		base.OnViewLoaded(parameters);
		// Unlike the focus handlers, this call has no null check, so m_GameFlowContext must be
		// assigned before the view loads.
		m_GameFlowContext.SetCurrentState( eGameFlowStateId.LOADING_STATE );
		
		//this will be true if the player returned to this activity
		if(ActivityManager.Instance.HasFailedActivity)
		{
			ActivityManager.Instance.HasFailedActivity = false;
		}
	}
	
	public GameFlowContext m_GameFlowContext;
	public GameObject m_PauseButton;
	
	public override bool OnTriggerAction(string action, Dictionary<string, object> parameters)
	{	
		// Only the button is affected here. The action still goes on to the base handler, and its
		// result is what gets returned.
		if(action == "GO_TO_PAUSE")
		{
			if(m_PauseButton != null)
			{
				m_PauseButton.SetActive(false);
			}
		}
		return base.OnTriggerAction(action, parameters);
	}

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (!AudioManager.IsInstanceNull)
        {
            AudioManager.Instance.StopAllLoopingSFX();
        }
    }

    override protected void OnFocusGain ()
	{
		base.OnFocusGain ();
		if(m_GameFlowContext != null)
			m_GameFlowContext.OnFocusGain();
		
		// The pause button comes back only when the focus parameters carry FROM set to PAUSE,
		// matching the hide in OnTriggerAction.
		if(m_Parameters.ValueEquals("FROM", "PAUSE"))
		{
			if(m_PauseButton != null)
			{
				m_PauseButton.SetActive(true);
			}
		}
	}
	
	override protected void OnFocusLost ()
	{
		base.OnFocusLost ();	
		if(m_GameFlowContext != null)
			m_GameFlowContext.OnFocusLost();
	}
}
