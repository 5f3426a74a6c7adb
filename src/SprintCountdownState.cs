/*
 * Countdown before the sprint. It starts the countdown on begin and finishes when the countdown
 * notifies it. It then hands over to the run state.
 */
using UnityEngine;

public class SprintCountdownState : SprintState
{
    [SerializeField]
    private ActivityCountdown m_Countdown;

    public SprintCountdownState()
    {
    }
    
    public override void OnBegin()
    {
        base.OnBegin();

        m_Countdown.Begin();
        // The runner's x at this point becomes the zero-boost reference that
        // SprintContext.UpdateVisual lerps from.
        m_SprintContext.m_ZeroBoostPositionX = m_SprintContext.m_MivilinHurdleContext.m_MivilinContainer.transform.position.x;
    }

    public override void OnEnd()
    {
        base.OnEnd();
        // The button hint starts exactly when the countdown ends and the run begins.
        m_SprintContext.m_MivilinHurdleContext.m_TapRatio.m_ButtonHint.Play();
    }

    public override void UpdateState()
    {
        base.UpdateState();
    }

    public override string GetNextStateId()
    {
        return eSprintStateId.RUN_STATE;
    }

    public override void OnNotify(ISubject subject, object args)
    {
        base.OnNotify(subject, args);

        if (subject == m_Countdown)
        {
            m_IsDone = true;
        }
    }
}
