/*
 * Wraps the character's legacy Animation component for the ski activity. It dresses the character,
 * then plays or cross-fades named clips on request from the ski states. Accelerate taps speed up
 * the start clip or the accelerate clip through a shared multiplier that grows by 1.1 each tap up
 * to 2. Two private methods are called by name from animation events. One forwards a velocity
 * amount to observers, and the other plays a random push sound.
 */
using UnityEngine;


public class SkiPuppet : Subject
{
	private const string IDLE_ANIMATION_NAME = "ski_idle";
	private const string START_ANIMATION_NAME = "ski_start";
	private const string RAMP_ANIMATION_NAME = "ski_Downhill_cycle";
	private const string JUMP_ANIMATION_NAME = "ski_Jump";
	private const string FLYING_ANIMATION_NAME = "ski_flying_cycle";
	private const string LANDING_ANIMATION_NAME = "ski_landing";
	private const string WOBBLE_BACK_ANIMATION_NAME = "SkiOutOfBalanceBack";
	private const string WOBBLE_FORWARD_ANIMATION_NAME = "sSkiOutOfBalanceFront";
	private const string ACCELERATE_ANIMATION_NAME = "SkiFasteeeeerrrrrrrrr";
	private const string WIN_ANIMATION_NAME = "ski payoff win";
	private const string LOSE_ANIMATION_NAME = "ski payoff lose";
	private const float CROSS_FADE_LENGTH = 0.2f;
	private const float SPEED_MULTIPLIER_GAIN_RATE = 1.1f;
	private const float MAX_SPEED_MULTIPLIER = 2f;
	private const float ACCELERATION_ANIMATION_START_TIME = 1f / 6f;

    [SerializeField]
    private System.Collections.Generic.List<AudioClip> m_RandomAcceleratePushSFX;

	/// <summary>
	/// Grows by 1.1x per accelerate tap up to 2; never reset, so it persists
	/// across runs of this puppet.
	/// </summary>
	private float m_AccelerationAnimationSpeedMultiplier = 1f;

	public bool HasReachedTopAnimationSpeed
	{
		// Exact equality works because Mathf.Min pins the value to the constant itself. Starting
		// from 1, the eighth tap would give about 2.14, which is clamped to exactly 2.
		get { return m_AccelerationAnimationSpeedMultiplier == MAX_SPEED_MULTIPLIER; }
	}

	public void InitializeMivilin()
	{
		MivilinDressUp.Instance.DressUp(gameObject, ActivityManager.Instance.CurrentCharacter);

		// Dress-up runs before the idle clip starts, so the clip plays on the dressed character.
		animation.Play(IDLE_ANIMATION_NAME);
	}

	public void PlayStartAnimation(float playbackSpeed)
	{
		animation.Play(START_ANIMATION_NAME);

		// The speed is set after Play, on the clip's state, so it applies to this playback.
		animation[START_ANIMATION_NAME].normalizedSpeed = playbackSpeed;
	}

	/// <summary>
	/// The two branches order things differently. During the start clip, the multiplier grows
	/// before it is applied. Otherwise it is applied first and grows afterwards. With playbackSpeed
	/// 1 and multiplier 1, an accelerate tap plays at speed 1 and leaves the multiplier at 1.1.
	/// </summary>
	public void PlayAccelerateAnimation(float playbackSpeed)
	{
		// Playing Start animation with increased playback speed
		if (animation.IsPlaying(START_ANIMATION_NAME))
		{
			m_AccelerationAnimationSpeedMultiplier *= SPEED_MULTIPLIER_GAIN_RATE;
			m_AccelerationAnimationSpeedMultiplier = Mathf.Min(m_AccelerationAnimationSpeedMultiplier, MAX_SPEED_MULTIPLIER);

			animation[START_ANIMATION_NAME].normalizedSpeed = playbackSpeed * m_AccelerationAnimationSpeedMultiplier;
		}
		// Playing Acceleration animation with increased playback speed
		else
		{
			animation.Play(ACCELERATE_ANIMATION_NAME);

			animation[ACCELERATE_ANIMATION_NAME].normalizedSpeed = playbackSpeed * m_AccelerationAnimationSpeedMultiplier;
			// Each accelerate tap restarts the clip 1/6 s in, rather than at its first frame.
			animation[ACCELERATE_ANIMATION_NAME].time = ACCELERATION_ANIMATION_START_TIME;

			m_AccelerationAnimationSpeedMultiplier *= SPEED_MULTIPLIER_GAIN_RATE;
			m_AccelerationAnimationSpeedMultiplier = Mathf.Min(m_AccelerationAnimationSpeedMultiplier, MAX_SPEED_MULTIPLIER);
		}
	}

	public void PlayRampAnimation()
	{
		animation.Play(RAMP_ANIMATION_NAME);
	}

	public void PlayJumpAnimation()
	{
		animation.Play(JUMP_ANIMATION_NAME);
	}

	public bool IsPlayingJumpAnimation()
	{
		return animation.IsPlaying(JUMP_ANIMATION_NAME);
	}

	public float JumpAnimationLength()
	{
		// The length is the clip's length in seconds at normal speed, whatever playback speed is
		// set.
		return animation[JUMP_ANIMATION_NAME].length;
	}

	public void PlayFlyingAnimation()
	{
		// The flight, landing and wobble clips blend in over 0.2 s. The other clips cut in at once
		// with Play.
		animation.CrossFade(FLYING_ANIMATION_NAME, CROSS_FADE_LENGTH);
	}

	public void PlayLandingAnimation()
	{
		animation.CrossFade(LANDING_ANIMATION_NAME, CROSS_FADE_LENGTH);
	}

	public bool IsPlayingLandingAnimation()
	{
		return animation.IsPlaying(LANDING_ANIMATION_NAME);
	}

	public void PlayWobbleBackAnimation()
	{
		animation.CrossFade(WOBBLE_BACK_ANIMATION_NAME, CROSS_FADE_LENGTH);
	}

	public void PlayWobbleForwardAnimation()
	{
		animation.CrossFade(WOBBLE_FORWARD_ANIMATION_NAME, CROSS_FADE_LENGTH);
	}

	public void PlayWinAnimation()
	{
		animation.Play(WIN_ANIMATION_NAME);
	}

	public void PlayLoseAnimation()
	{
		animation.Play(LOSE_ANIMATION_NAME);
	}

	/// <summary>
	/// Forwards the normalized velocity to observers; invoked by name as an animation event.
	/// </summary>
	private void OnAddVelocity(float normalizedAmount)
	{
		NotifyObservers(normalizedAmount);
	}

    /// <summary>
    /// Invoked by name from an animation event; picks one of the push clips.
    /// </summary>
    private void OnPlayPushSFX()
    {
        AudioManager.Instance.PlaySFX(m_RandomAcceleratePushSFX);
    }
}
