using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Mushroom trampoline whose size grows with consecutive good jumps in three bands: small, medium
/// and large.
/// </summary>
public class TrampolineMushroom : Subject
{
    //-------------------------------------------------------------------------------------------------
    // Constants
    //-------------------------------------------------------------------------------------------------
    private const string SMALL_JUMP_ANIMATION_NAME = "small_mushroom"; /**< The animation name of the small jump animation. */
    private const string MEDIUM_JUMP_ANIMATION_NAME = "medium_mushroom"; /**< The animation name of the medium jump animation. */
    private const string LARGE_JUMP_ANIMATION_NAME = "large_mushroom"; /**< The animation name of the large jump animation. */
    private const string MEDIUM_FAIL_ANIMATION_NAME = "medium to small"; /**< The animation name of the medium to small fail animation. */
    private const string LARGE_FAIL_ANIMATION_NAME = "large to small"; /**< The animation name of the large to small fail animation. */

    private const float SMALL_STARTING_SCALE = 0.4f;
    private const float MEDIUM_STARTING_SCALE = 0.69f;
    private const float LARGE_STARTING_SCALE = 0.73f;

    /// <summary>
    /// These are normalized speeds used while the mushroom compresses; expansion later resets the
    /// speed to 1.
    /// </summary>
    private const float GOOD_COMPRESSION_SPEED_FACTOR = 22f / 52f;
    private const float BAD_COMPRESSION_SPEED_FACTOR = 20f / 82f;

    private const float SCALE_UP_TIME = 0.5f;
    private const float SCALE_DOWN_TIME = 0.3f;


    //-------------------------------------------------------------------------------------------------
    // Member Variables
    //-------------------------------------------------------------------------------------------------
    private int m_ConsecutiveGoodJumps = 0; /**< The number of consecutive good jumps. */
    private string m_LastAnimation;

    // Animation SFX
    [SerializeField] private List<AudioClip> m_InflateSFX;      // Compression sound for large
    [SerializeField] private AudioClip m_DeflateSFX;            // Decompression sound for any
    [SerializeField] private List<AudioClip> m_RandomCompressSFX;    // 2 sounds that randomly play while compressing
    [SerializeField] private List<AudioClip> m_RandomExpandSFX;      // 2 sounds that randomly play while expanding
    [SerializeField] private AudioClip m_BadJumpNoDeflateSFX;

    private GameTimer m_GameTimer;

    // Parameters of mushroom's size :
    // The step of increment (60 / 3 = 20 points)
    // The max increment size (the maxBonusSteps given to Init)
    // The different thresholds
    private int m_DeltaStep = 0;
    private int m_SmallThreshold = 0;
    private int m_MediumThreshold = 0;
    private int m_LargeThreshold = 0;

    public float RegularAnimationLength
    {
        get
        {
            // Equal to 14 frames at 30 fps.
            return 0.466666669f; // 14f / 30f
        }
    }

    //-------------------------------------------------------------------------------------------------
    // Methods
    //-------------------------------------------------------------------------------------------------
    public void Init(int maxBonusSteps, int initialConsecutiveGoodJumps, GameTimer gameTimer)
    {
        m_LargeThreshold = maxBonusSteps;
        // Integer division: 60 gives a step of 20 and thresholds of 20, 40 and 60. If
        // maxBonusSteps is below 3, the step is 0 and ScaleToNextSize divides by zero.
        m_DeltaStep = m_LargeThreshold / 3;
        m_SmallThreshold = m_DeltaStep;
        m_MediumThreshold = 2 * m_DeltaStep;

        m_ConsecutiveGoodJumps = initialConsecutiveGoodJumps;
        // A time of 0 applies the starting scale at once, with no tween.
        ScaleToNextSize(0f);

        m_GameTimer = gameTimer;
    }

    public void PlayGoodJump(int consecutiveGoodJumps)
    {
        // The streak is capped at the large threshold, so scaling and band checks never pass the
        // top band.
        int clampedConsecutiveGoodJumps = Mathf.Clamp(consecutiveGoodJumps, 0, m_LargeThreshold);

        // Only play SFX if the number of consecutive jumps has changed
        if (m_InflateSFX != null && m_InflateSFX.Count > 0 && clampedConsecutiveGoodJumps != m_ConsecutiveGoodJumps)
        {
            // Assuming there's one clip added for every bounce interval
            // There's one less bounce interval than there is max consecutive jumps to reach, to account for the last bounce
            int previousBounceInterval = Mathf.Clamp((consecutiveGoodJumps - 1), 0, m_InflateSFX.Count - 1);
            // The clip index is the streak minus one, kept within the clip list. For example, a
            // streak of 5 with 3 clips plays the last clip.
            AudioManager.Instance.PlaySFX(m_InflateSFX[previousBounceInterval]);
        }

        m_ConsecutiveGoodJumps = clampedConsecutiveGoodJumps;

        // Play animation 
        m_LastAnimation = LARGE_JUMP_ANIMATION_NAME;

        // Band bounds are inclusive: a streak equal to a threshold still counts as the lower band.
        if (m_ConsecutiveGoodJumps <= m_SmallThreshold)
        {
            m_LastAnimation = SMALL_JUMP_ANIMATION_NAME;

        }
        else if (m_ConsecutiveGoodJumps <= m_MediumThreshold)
        {
            m_LastAnimation = MEDIUM_JUMP_ANIMATION_NAME;
        }

        animation.Play(m_LastAnimation);
        animation[m_LastAnimation].normalizedSpeed = GOOD_COMPRESSION_SPEED_FACTOR; // Set the animation to play slower

        ScaleToNextSize(SCALE_UP_TIME);

        AudioManager.Instance.PlaySFX(m_RandomCompressSFX);
    }

    public void PlayBadJump()
    {
        m_LastAnimation = SMALL_JUMP_ANIMATION_NAME;
        // Fail bands use >=, unlike PlayGoodJump, so a streak exactly at a threshold plays the
        // fail animation from the higher band.
        if (m_ConsecutiveGoodJumps >= m_MediumThreshold)
        {
            m_LastAnimation = LARGE_FAIL_ANIMATION_NAME;

        }
        else if (m_ConsecutiveGoodJumps >= m_SmallThreshold)
        {
            m_LastAnimation = MEDIUM_FAIL_ANIMATION_NAME;
        }

        animation.Play(m_LastAnimation);
        animation[m_LastAnimation].normalizedSpeed = BAD_COMPRESSION_SPEED_FACTOR; // Set the animation to play slower than normal

        // A bad jump with no streak plays a different sound, since there is nothing to deflate.
        if (m_ConsecutiveGoodJumps != 0)
        {
            AudioManager.Instance.PlaySFX(m_DeflateSFX);
        }
        else
        {
            AudioManager.Instance.PlaySFX(m_BadJumpNoDeflateSFX);
        }

        // Any bad jump resets the whole streak and shrinks the mushroom back to its small size.
        m_ConsecutiveGoodJumps = 0;
        ScaleToNextSize(SCALE_DOWN_TIME);
    }

    /// <summary>
    /// Called when expansion starts; it restores the speed that the compress methods lowered.
    /// </summary>
    private void OnExpansion()
    {
        animation[m_LastAnimation].normalizedSpeed = 1.0f; // Resume normal animation speed

        if (m_ConsecutiveGoodJumps > 0)
        {
            AudioManager.Instance.PlaySFX(m_RandomExpandSFX);
        }
    }

    // Method called when the mushroom has to scale. The calcul is to have a smooth interpolation with the different state
    // of mushroom's size.
    private void ScaleToNextSize(float scaleTime)
    {
        float newScale = 1f;
        if (m_ConsecutiveGoodJumps <= m_SmallThreshold)
        {
            // Each band interpolates from its starting scale to 1. For example, with a step of 20,
            // a streak of 10 gives a scale of 0.7 and a streak of 30 gives 0.845.
            float t = (float)m_ConsecutiveGoodJumps / (float)m_DeltaStep;
            newScale = Mathf.Lerp(SMALL_STARTING_SCALE, 1f, t);
        }
        else if (m_ConsecutiveGoodJumps <= m_MediumThreshold)
        {
            float t = ((float)m_ConsecutiveGoodJumps - (float)m_SmallThreshold) / (float)m_DeltaStep;
            newScale = Mathf.Lerp(MEDIUM_STARTING_SCALE, 1f, t);
        }
        else
        {
            float t = ((float)m_ConsecutiveGoodJumps - (float)m_MediumThreshold) / (float)m_DeltaStep;
            // This band is not clamped to 1, but the streak is capped at the large threshold, so t
            // stays at most 1.
            newScale = LARGE_STARTING_SCALE + (1.0f - LARGE_STARTING_SCALE) * t;
        }

        if (scaleTime > 0)
        {
            iTween.ScaleTo(gameObject, Vector3.one * newScale, scaleTime);
        }
        else
        {
            gameObject.transform.localScale = Vector3.one * newScale;
        }
    }

    private void OnJumpAnimationDone()
    {
        NotifyObservers(null);
    }

    /// <summary>
    /// Parks the animation for the current band at frame 0 with speed 0. It does nothing once the
    /// game timer has run out.
    /// </summary>
    private void ResetAnimation()
    {
        if (null != m_GameTimer && m_GameTimer.IsDone)
            return;

        string animation_name = SMALL_JUMP_ANIMATION_NAME;
        if (m_ConsecutiveGoodJumps >= m_MediumThreshold)
        {
            animation_name = LARGE_FAIL_ANIMATION_NAME;

            // Fix the max size and prevent float precision that leads to wrong comparisons
            if (m_ConsecutiveGoodJumps == m_MediumThreshold)
            {
                // At an exact threshold the scale is snapped to the starting scale of the next
                // band's animation.
                gameObject.transform.localScale = Vector3.one * LARGE_STARTING_SCALE;
            }

        }
        else if (m_ConsecutiveGoodJumps >= m_SmallThreshold)
        {
            animation_name = MEDIUM_JUMP_ANIMATION_NAME;

            // Fix the max size and prevent float precision that leads to wrong comparisons
            if (m_ConsecutiveGoodJumps == m_SmallThreshold)
            {
                gameObject.transform.localScale = Vector3.one * MEDIUM_STARTING_SCALE;
            }
        }

        animation[animation_name].normalizedTime = 0f;
        animation[animation_name].normalizedSpeed = 0f;

        animation.Play(animation_name);
    }
}
