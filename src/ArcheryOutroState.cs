/*
 * Ends the activity with a win or lose payoff. If animated scores are still showing, the payoff
 * waits until AnimatedScoreManager is empty. Once the payoff has played, a 2-second counter and a
 * 3-second timer both run, and either one marks the state done. OnEnd then reports completion
 * through the context.
 */
using UnityEngine;

public class ArcheryOutroState : ArcheryState
{
    private const float DELAY_BEFORE_END = 3.0f;
    
    /// <summary>
    /// Starts with no duration; PlayOutroSequence arms it.
    /// </summary>
    private Timer m_DelayBeforeEnd = new Timer(0);

    private const float TIME_TO_WAIT = 2.0f; //Wait 2 seconds before ending
    /// <summary>
    /// Counts only after the outro sequence has played.
    /// </summary>
    private float m_CurrentWaitingTime;

    private bool m_HasPlayedOutroSequence;

    public override void OnBegin ()
    {
        base.OnBegin ();
        m_CurrentWaitingTime = 0;

        // WaitingToOutro is set by the hit state when scores were still animating at the last
        // arrow.
        if (!m_ArcheryContext.WaitingToOutro) {
            PlayOutroSequence();
            m_HasPlayedOutroSequence = true;
        } else {
            m_HasPlayedOutroSequence = false;
        }
    }
    
    public override void OnEnd ()
    {
        base.OnEnd ();
        
        // Completion is reported only when the state ends, after the payoff and its waits.
        m_ArcheryContext.m_OnActivityCompleted(false, false, false);
    }
    
    public override void UpdateState ()
    {
        base.UpdateState ();

        // The timer is updated every frame, including before it has been started.
        m_DelayBeforeEnd.Update ();
        
        if (!m_HasPlayedOutroSequence) {
            if (AnimatedScoreManager.Instance.IsEmpty) {
                PlayOutroSequence();
                m_HasPlayedOutroSequence = true;
            }
        } else {
            m_CurrentWaitingTime += Time.deltaTime;
        
            if (m_CurrentWaitingTime > TIME_TO_WAIT) {
                m_IsDone = true;
            }
        }
    }

    public override string GetNextStateId()
    {
        return null;
    }

    protected virtual void PlayOutroSequence() {
        //play right animation
        if (ActivityManager.Instance.IsWinningTrophyOrLeaderboard()) {
            m_ArcheryContext.Mivilin.animation.Play ("payoff_win");
            AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicWin, false, 0);
        } else {
            m_ArcheryContext.Mivilin.animation.Play ("payoff_lose");
            VOController.Instance.PlayShuffledVO( VOConstants.PLAYER_FAILS );
            AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicLose, false, 0);
        }
        
        // The callback clears itself before setting done, so it acts once.
        m_DelayBeforeEnd.m_OnDone = () => {
            m_DelayBeforeEnd.m_OnDone = null;
            m_IsDone = true;
        };
        
        m_DelayBeforeEnd.Start(DELAY_BEFORE_END);
        
        //Stop ambient sound
        AudioManager.Instance.StopMusic();

        // Sends the hit count and the final score once per played outro.
        Telemetry.InGameArchery_Targets_Hit (m_ArcheryContext.m_NumberArrowsHitTarget.ToString ());

        GenericFunctions.EndTelemetryEvent(ActivityManager.Instance.CurrentActivity, ActivityManager.Instance.CurrentScore);
    }
}
