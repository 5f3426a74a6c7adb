/*
 * Ends a sprint race. On begin it stops tap sampling, marks the race over, stops the music, plays
 * the win or lose outro, ends telemetry and starts a 3 s timer. Physics and parallax keep updating
 * in the meantime. When the timer fires, the ambience loop stops and the state is done. OnEnd then
 * reports completion to the context.
 */
using UnityEngine;

public class SprintOutroState : SprintState {
    private const float DELAY_BEFORE_END = 3f;

    private Timer m_DelayBeforeEnd = new Timer(DELAY_BEFORE_END);

    public SprintOutroState()
    {
    }

    protected override void Start()
    {
        base.Start();
        m_DelayBeforeEnd.IsHandlingPauseManager = true;
    }

    protected void Update()
    {
        // The timer is ticked from Unity's Update rather than UpdateState. Pause is handled by the
        // timer itself.
        m_DelayBeforeEnd.Update();
    }

    public override void OnBegin()
    {
        base.OnBegin();

        m_SprintContext.m_MivilinHurdleContext.m_TapRatio.StopSamplingTapRateRatio();

        m_SprintContext.m_MivilinHurdleContext.IsRaceOver = true;
        m_DelayBeforeEnd.Start();
        // The handler is removed again in OnEnd, so repeated begins do not stack callbacks.
        m_DelayBeforeEnd.m_OnDone += OnCompleted;

        if (ActivityManager.Instance.IsWinningTrophyOrLeaderboard())
        {
            AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicWin, false, 0f);
        }
        else 
        {
            VOController.Instance.PlayShuffledVO(VOConstants.PLAYER_FAILS);

            AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicLose, false, 0f);
        }
        // The outro music is started before the background music is stopped.
        AudioManager.Instance.StopMusic();

        GenericFunctions.EndTelemetryEvent(ActivityManager.Instance.CurrentActivity, ActivityManager.Instance.CurrentScore);
    }

    public override void OnEnd()
    {
        base.OnEnd();
        m_DelayBeforeEnd.m_OnDone -= OnCompleted;
        m_SprintContext.m_OnActivityCompleted(false, false, false);
    }

    public override void UpdateState()
    {
        base.UpdateState();

        // Physics keeps running after the finish, so the runner carries on moving during the
        // outro.
        m_SprintContext.UpdatePhysic();
        m_SprintContext.UpdateVisual();
    }

    public override string GetNextStateId()
    {
        return null;
    }

    private void OnCompleted()
    {
        // This uses the same tag the intro state started the loop with.
        AudioManager.Instance.StopLoopingSFX(SprintContext.AMBIENT_LOOP_TAG, true);

        m_IsDone = true;
    }
}
