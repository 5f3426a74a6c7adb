using UnityEngine;

/// <summary>
/// The skier flies until he reaches the landing ground; the distance flown is the score. Tilting
/// the device leans him: at the best lean he glides furthest, off it he wobbles and sinks.
/// </summary>
public class SkiFlyingState : SkiState
{
	private const float BEST_LEAN = 0.5f;

	/// <summary>
	/// A lean further than this from the best one wobbles.
	/// </summary>
	private const float WOBBLE_LEAN = 0.25f;

	/// <summary>
	/// The upward push of the air at the best lean, in game metres per second squared.
	/// </summary>
	private const float MAX_LIFT = 7f;

	private bool m_HasPlayedNotTilting;

	public override void OnBegin()
	{
		base.OnBegin();
		m_HasPlayedNotTilting = false;
	}

	public override void UpdateState()
	{
		base.UpdateState();
		float lean = Input.acceleration.x;
		m_SkiContext.Move(true, Vector3.up * (MAX_LIFT * Mathf.Max(0f, 1f - Mathf.Abs(lean - BEST_LEAN) / BEST_LEAN)));
		if (lean < BEST_LEAN - WOBBLE_LEAN)
		{
			m_SkiContext.m_SkiPuppet.PlayWobbleBackAnimation();
			if (!m_HasPlayedNotTilting)
			{
				m_HasPlayedNotTilting = true;
				VOController.Instance.PlayVO(VOConstants.SKI_NOT_TILTING);
			}
		}
		else if (lean > BEST_LEAN + WOBBLE_LEAN)
		{
			m_SkiContext.m_SkiPuppet.PlayWobbleForwardAnimation();
		}
		else
		{
			m_SkiContext.m_SkiPuppet.PlayFlyingAnimation();
		}
		ActivityManager.Instance.CurrentScore = m_SkiContext.Distance;
		m_IsDone = m_SkiContext.Mivilin.transform.position.y <= m_SkiContext.m_LandingGround.position.y;
	}

	public override string GetNextStateId()
	{
		return eSkiStateId.LANDING_STATE;
	}
}
