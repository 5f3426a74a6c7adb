/*
 * Main running phase of the sprint. On begin it enables the sprint button and the boost gauge and
 * starts tap sampling and the race timer. Each update steps physics and visuals, copies the race
 * time into the score, and ends the state once the runner passes the track's length. A no-tap
 * timer and a slow-tap timer trigger prompting voice lines based on the tap-rate ratio. Boost
 * gauge notifications either trigger a boost or, before any boost is used, count misses for voice
 * prompts.
 */
using UnityEngine;

public class SprintRunState : SprintState
{
    private const float VO_TAP_RATIO_THRESHOLD = 0.3f;

    public TapRatio m_TapRatio;

    public TrackTime m_TrackTime;

    private Timer m_NoTapTimer = new Timer(2f);
    private Timer m_SlowTapTimer = new Timer(1f);

    private int m_NoTapCount = 0;

    private bool m_FirstBoostUsed = false;
    private int m_BoostMissed = 0;

    public SprintRunState()
    {
    }
    
    public override void OnBegin()
    {
        base.OnBegin();

        m_SprintContext.SprintButton.SetEnabled(true);
        m_SprintContext.SprintButton.m_IconSprite.gameObject.SetActive(true);
        m_TapRatio.BeginSamplingTapRateRatio();
        m_SprintContext.m_TapGauge.AcceptInput = true;
        m_TrackTime.ResetTimer();

        // Callbacks are assigned with =, so re-entering the state replaces them rather than adding
        // more.
        m_NoTapTimer.m_OnDone = delegate()
        {
            PlayInactivityVO();
        };
        m_NoTapTimer.Start();

        m_SlowTapTimer.m_OnDone = delegate()
        {
            VOController.Instance.PlayShuffledVO(VOConstants.TAP_SPRINT_BUTTON_FASTER);
        };
    }

    public override void OnEnd()
    {
        base.OnEnd();

        m_SprintContext.m_TapGauge.AcceptInput = false;
        m_TapRatio.StopSamplingTapRateRatio();
    }

    public override void UpdateState()
    {
        base.UpdateState();

        m_SprintContext.UpdatePhysic();
        m_SprintContext.UpdateVisual();
        // The score is read before UpdateTimer, so it holds the time from the previous frame's
        // update.
        ActivityManager.Instance.CurrentScore = m_TrackTime.GetTime();

        // The track length is in meters. A length of 10 finishes once x passes 10 times
        // WORLD_UNITS_PER_METER.
        if (m_SprintContext.m_MivilinHurdleContext.m_MivilinPosition.x > m_SprintContext.TrackLength * PhysicsController.WORLD_UNITS_PER_METER)
        {
            m_IsDone = true;
        }
        else
        {
            // Track current time and save it in ActivityManager
            m_TrackTime.UpdateTimer();
        
            // A ratio above 0.3 keeps restarting the slow-tap timer, so its voice line never
            // fires. From 0 to 0.3 the timer runs and prompts after 1 s. A negative ratio ticks
            // only the no-tap timer.
            if (m_TapRatio.TapRateRatio > VO_TAP_RATIO_THRESHOLD)
            {
                m_SlowTapTimer.Start();
            }
            else if (m_TapRatio.TapRateRatio >= 0f)
            {
                m_SlowTapTimer.Update();
            }
            else
            {
                m_NoTapTimer.Update();
            }
        }
    }

    public override string GetNextStateId()
    {
        return eSprintStateId.OUTRO_STATE;
    }

    public override void OnNotify (ISubject subject, object args)
    {
        base.OnNotify (subject, args);

        if (subject is TapGauge)
        {
            // Boost button was tapped or missed
            if (args is TapGauge.eTapGaugeEvents && ((TapGauge.eTapGaugeEvents)args) == TapGauge.eTapGaugeEvents.MISSED)
            {
                if (!m_FirstBoostUsed)
                {
                    m_BoostMissed++;
                    if (m_BoostMissed == 2)
                    {
                        VOController.Instance.PlayVO(VOConstants.BOOST_BUTTON_MISSED_TWICE);
                    }
                    else if (m_BoostMissed == 3)
                    {
                        VOController.Instance.PlayVO(VOConstants.BOOST_BUTTON_MISSED_THREE_TIMES);
                    }
                }
            }
            else
            {
                // Any TapGauge notification that is not MISSED counts as a used boost.
                m_FirstBoostUsed = true;
                m_SprintContext.m_MivilinHurdleContext.OnBoost();
            }
        }
    }

    protected virtual void PlayInactivityVO()
    {
        // The prompt only plays if there are still no taps when the timer fires. It reschedules
        // after 8 s, then after 20 s, and after the third prompt it stops.
        if (m_TapRatio.TapRateRatio <= 0f)
        {
            VOController.Instance.PlayVO(VOConstants.TAP_SPRINT_BUTTON_INACTIVITY);
            m_NoTapCount++;
            if (m_NoTapCount == 1)
            {
                m_NoTapTimer.Start(8f);
            }
            else if (m_NoTapCount == 2)
            {
                m_NoTapTimer.Start(20f);
            }
        }
    }
}
