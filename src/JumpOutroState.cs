using UnityEngine;

/// <summary>
/// Final state of the jump flow: plays the win or lose animation and sound, then marks itself done
/// after a fixed delay.
/// </summary>
public class JumpOutroState : JumpState
{
	//-------------------------------------------------------------------------------------------------
	// Constants
	//-------------------------------------------------------------------------------------------------
    private const float WIN_DELAY_BEFORE_END = 2.2f; /** Delay before moving to the next state after winning. */
    private const float LOSE_DELAY_BEFORE_END = 1.3f; /** Delay before moving to the next state after losing. */

	//-------------------------------------------------------------------------------------------------
	// Member Variables
	//-------------------------------------------------------------------------------------------------
    private Timer m_DelayBeforeEnd = new Timer(0f);


	//-------------------------------------------------------------------------------------------------
	// Methods
	//-------------------------------------------------------------------------------------------------
    protected override void Start()
    {
        base.Start();
        // Lets the game pause stop the end delay, so pausing during the outro does not skip it.
        m_DelayBeforeEnd.IsHandlingPauseManager = true;
    }

    protected void Update()
    {
        // The timer only advances here, so the state can only finish while this component receives
        // Update calls.
        m_DelayBeforeEnd.Update();
    }

    public override void OnBegin()
    {
        base.OnBegin();

        // For delaying before state is done.
        m_DelayBeforeEnd.m_OnDone = () =>
        {
            // The callback clears itself, so a later restart of the same timer cannot mark the
            // state done again.
            m_IsDone = true; // Mark state as done.
            m_DelayBeforeEnd.m_OnDone = null;
        };

        // Check whether the player won.
        if (ActivityManager.Instance.IsWinningTrophyOrLeaderboard()) 
        {
            m_JumpContext.m_TrampolineMivilin.PlayWinAnimation();
            m_DelayBeforeEnd.Start(WIN_DELAY_BEFORE_END);
            AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicWin);
        }
        else
        {
            m_JumpContext.m_TrampolineMivilin.PlayLoseAnimation();
            m_DelayBeforeEnd.Start(LOSE_DELAY_BEFORE_END);
            VOController.Instance.PlayShuffledVO(VOConstants.PLAYER_FAILS);
            AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicLose);
        }

        // Music stops on both outcomes, after the outcome-specific sound has been started.
        AudioManager.Instance.StopMusic();

        // Fire off UnityAnalytics event with the win/lose information
        GenericFunctions.EndTelemetryEvent(
            ActivityManager.Instance.CurrentActivity, 
            ActivityManager.Instance.CurrentScore );
    }

    public override void OnEnd()
    {
        base.OnEnd();

        // The outcome is reported with all three flags false, whichever branch ran in OnBegin.
        m_JumpContext.m_OnActivityCompleted(false, false, false);

        // Turns off any loop sfx that the user may have
        AudioManager.Instance.StopLoopingSFX( JumpContext.AMBIENT_LOOP_TAG, true );
    }

    public override void UpdateState()
    {
        base.UpdateState();
    }

    public override string GetNextStateId()
    {
        // No next state is returned, so the flow ends here.
        return null;
    }
}
