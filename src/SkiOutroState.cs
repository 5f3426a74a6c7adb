/*
 * Ends the ski run by picking the win or lose animation, sound and delay once at the start. It
 * then counts the delay down each frame and reports the activity complete when the state ends.
 */
using UnityEngine;

/// <summary>
/// Plays the win or lose sequence, then reports the activity complete as it ends.
/// </summary>
public class SkiOutroState : SkiState
{
	private const float WIN_DELAY_BEFORE_END = 2.2f;

	private const float LOSE_DELAY_BEFORE_END = 1.3f;

	private float m_TimeLeft;

	public override void OnBegin()
	{
		base.OnBegin();
		if (ActivityManager.Instance.IsWinningTrophyOrLeaderboard())
		{
			m_SkiContext.m_SkiPuppet.PlayWinAnimation();
			m_TimeLeft = WIN_DELAY_BEFORE_END;
			AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicWin);
		}
		else
		{
			m_SkiContext.m_SkiPuppet.PlayLoseAnimation();
			m_TimeLeft = LOSE_DELAY_BEFORE_END;
			VOController.Instance.PlayShuffledVO(VOConstants.PLAYER_FAILS);
			AudioManager.Instance.PlaySFX(ActivityContext.m_OutroMusicLose);
		}
		AudioManager.Instance.StopMusic();
		GenericFunctions.EndTelemetryEvent(ActivityManager.Instance.CurrentActivity, ActivityManager.Instance.CurrentScore);
	}

	public override void UpdateState()
	{
		base.UpdateState();
		// The state is done once the countdown reaches 0, which takes 2.2 s after a win and 1.3 s
		// after a loss.
		m_IsDone = (m_TimeLeft -= Time.deltaTime) <= 0f;
	}

	public override void OnEnd()
	{
		base.OnEnd();
		m_SkiContext.m_OnActivityCompleted(false, false, false);
	}
}
