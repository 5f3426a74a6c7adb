/*
 * Runs the basketball outro. It plays the win or lose reaction with its sound, sends the held ball
 * flying if it was never thrown, stops the music and sends telemetry. If the context is still
 * waiting to outro when the state begins, the sequence is put off until AnimatedScoreManager
 * reports empty, which is checked on each UpdateState. Once the sequence has played, a two-second
 * wait runs before the state marks itself done. OnEnd then reports completion through the
 * context's m_OnActivityCompleted with all three flags false.
 */
using UnityEngine;

/// <summary>
/// Class that handles the Basketball Outro state
/// </summary>
public class BasketballOutroState : BasketballState
{
	private const float TIME_TO_WAIT = 2.0f;
	
	private float m_CurrentWaitingTime;
	
	private bool m_HasPlayedOutroSequence;

	/// <summary>
	/// OnBegin callback
	/// </summary>
    public override void OnBegin()
    {
        base.OnBegin();
        // The timer only advances after the sequence has played, so the two-second wait counts
        // from then, not from OnBegin.
        m_CurrentWaitingTime = 0;

        if (m_BasketballContext.WaitingToOutro == false)
        {
            PlayOutroSequence();
            m_HasPlayedOutroSequence = true;
        }
        else
        {
            m_HasPlayedOutroSequence = false;
        }
    }

	/// <summary>
	/// OnEnd callback
	/// </summary>
    public override void OnEnd()
    {
        base.OnEnd();

		m_BasketballContext.m_OnActivityCompleted(false, false, false);
    }
    
	/// <summary>
	/// Handle the state updating
	/// </summary>
    public override void UpdateState()
    {
        base.UpdateState();

        if (m_HasPlayedOutroSequence == false)
        {
            if (AnimatedScoreManager.Instance.IsEmpty == true)
            {
                PlayOutroSequence();
                m_HasPlayedOutroSequence = true;
            }
        }
        else
        {
            m_CurrentWaitingTime += Time.deltaTime;
            // The check is strictly greater than, so at a steady 1/60 s per frame the state
            // finishes after about 120 frames.
            if (m_CurrentWaitingTime > TIME_TO_WAIT)
            {
                m_IsDone = true;
            }
        }
    }

	/// <summary>
	/// Get the next state id
	/// </summary>
	/// <returns>The next state id</returns>
    public override string GetNextStateId()
    {
        return null;
    }

	/// <summary>
	/// Play the outro sequence
	/// </summary>
    private void PlayOutroSequence()
    {
        if (ActivityManager.Instance.IsWinningTrophyOrLeaderboard() == true)
        {
            m_BasketballContext.m_Hand.PlayWinAnimation();

            // Play SFX Sport Event Finish
			AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicWin, false, 0f);
        }
        else
        {
            m_BasketballContext.m_Hand.PlayLoseAnimation();

            // Play VO for loosing animation
            VOController.Instance.PlayShuffledVO(VOConstants.PLAYER_FAILS);

            // Play SFX MivilinLosesAnimation
			AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicLose, false, 0f);
        }

        // A ball that is still kinematic was never thrown. It is released with no drag and a
        // straight upward velocity of 20 and put on the Basketball layer, as a throw does, so it
        // leaves the scene.
        if (m_BasketballContext.m_CurrentBall.gameObject.rigidbody.isKinematic == true)
        {
            m_BasketballContext.m_CurrentBall.gameObject.rigidbody.isKinematic = false;
            m_BasketballContext.m_CurrentBall.gameObject.rigidbody.drag = 0.0f;
            m_BasketballContext.m_CurrentBall.gameObject.rigidbody.velocity = new Vector3(0, 20f, 0);
			m_BasketballContext.m_CurrentBall.gameObject.layer = LayerMask.NameToLayer("Basketball");
        }
		
        AudioManager.Instance.StopMusic();
        
        // Telemetry Basketball
        Telemetry.InGameBasketball_Baskets(m_BasketballContext.m_NumberBaskets.ToString());

        GenericFunctions.EndTelemetryEvent(ActivityManager.Instance.CurrentActivity, ActivityManager.Instance.CurrentScore);
    }
}
