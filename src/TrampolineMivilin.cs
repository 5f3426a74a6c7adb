/*
 * Drives the bouncing character's animations and tells observers about flip and jump events. A
 * flip clip is chosen by height above the jump platform, and its speed is set so it fits the
 * requested duration. A flip requested close to the end of the current one is queued and started
 * when OnFlipAnimationComplete runs. m_IsFlipping and m_HasFlipQueued are the shared state:
 * PlayFlipAnimation sets them, and OnFlipAnimationComplete or PlayBadJumpAnimation clears them.
 * The JumpIn, JumpExpand and OnJumpOutComplete handlers each forward one event value to observers.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrampolineMivilin : Subject
{
    /// <summary>
    /// JumpStartState casts notification args to this type, so every notification sent from here
    /// carries one of these values.
    /// </summary>
    public enum eNotifyEvents
    {
        FLIP_STARTED = 0,
        FLIP_COMPLETED,
        ON_JUMP_IN,
        ON_JUMP_EXPAND,
        ON_JUMP_OUT_COMPLETE
    };

    //-------------------------------------------------------------------------------------------------
    // Constants
    //-------------------------------------------------------------------------------------------------
    private const string FLIP_1_ANIMATION_NAME = "flip 2";
    private const string FLIP_2_ANIMATION_NAME = "flip";
    private const string FLIP_3_ANIMATION_NAME = "flip3";
    private const string FLIP_4_ANIMATION_NAME = "flip 4";
    private const string JUMP_IN_ANIMATION_NAME = "start_jump"; /**< The animation name of the jump in animation. */
    private const string JUMP_COMPRESS_ANIMATION_NAME = "Jump"; /**< The animation name of the jump compress animation. */
    private const string JUMP_END_ANIMATION_NAME = "jump_end"; /**< The animation name of the jump end animation. */
    private const string BAD_JUMP_ANIMATION_NAME = "bad_jump"; /**< The animation name of the bad jump animation. */
    private const string WIN_ANIMATION_NAME = "jump win"; /**< The animation name of the win animation. */
    private const string LOSE_ANIMATION_NAME = "jump lose"; /**< The animation name of the lose animation. */
    private const string FLOATING_UP_IDLE_ANIMATION_NAME = "JumpGoiingUpIdle";
    private const string FLOATING_DOWN_IDLE_ANIMATION_NAME = "JumpGoiingDownIdle";

    private const float PITCH_SCALE_FACTOR = 0.8f; /**< The pitch scaling factor for frog sounds. */
    /// <summary>
    /// A flip requested earlier than this many seconds before the current flip's end is dropped; a
    /// later request is queued instead.
    /// </summary>
    private const float INPUT_WINDOW_DURATION = 0.4f; /**< The duration of the input windup. */

    /// <summary>
    /// A flip needs strictly more height than a limit to use the larger clip, so a height of
    /// exactly 12 still gets FLIP_1.
    /// </summary>
    private const float FLIP_2_HEIGHT_THRESHOLD = 12f;
    private const float FLIP_3_HEIGHT_THRESHOLD = 15f;
    private const float FLIP_4_HEIGHT_THRESHOLD = 20f;

    //-------------------------------------------------------------------------------------------------
    // Member Variables
    //-------------------------------------------------------------------------------------------------
    private AudioClip m_LastFlipSFX; // The last flip SFX played, used to not repeat
    private bool m_IsFlipping = false; /**< Flag that tells if the mivilin is flipping. */

    [SerializeField]
    private List<AudioClip> m_RandomFlipSFX;

    [SerializeField]
    private JumpContext m_JumpContext;

    /// <summary>
    /// Only one flip can be queued, and further requests made while one is queued are ignored.
    /// </summary>
    private bool m_HasFlipQueued = false; /**< Has queued flip results from SuccessTimeWindow. */
    /// <summary>
    /// Duration handed to the queued flip when it starts.
    /// </summary>
    private float m_QueuedFlipAnimationDuration = 0.0f;
    /// <summary>
    /// Name of the clip started by the last flip, read back to measure how far the current flip has
    /// played.
    /// </summary>
    private string m_CurrentFlipAnimationName;

    public bool IsFlipping
    {
        get
        {
            return m_IsFlipping;
        }
    }

    public bool HasFlipQueued
    {
        get
        {
            return m_HasFlipQueued;
        }
    }

    public void InitializeMivilin()
    {
        // Dress-up the Mivilin based on the current character using the MivilinDressUp utility script.
        MivilinDressUp.Instance.DressUp( gameObject, ActivityManager.Instance.CurrentCharacter );

        // Start the mivilin off at the beginning of the press-in animation.
        if (null != animation)
        {
            animation.Play(JUMP_IN_ANIMATION_NAME);
            // Parks the jump-in clip one sixtieth of a second in at speed zero, so the character
            // holds its opening pose until PlayJumpInAnimation resets the time and speed.
            animation[JUMP_IN_ANIMATION_NAME].time = 1f / 60f;
            animation[JUMP_IN_ANIMATION_NAME].speed = 0f;
        }
    }

    public void PlayInAirIdleAnimation()
    {
        // Chooses by the sign of the vertical velocity: rising uses the up idle, while zero or
        // falling uses the down idle.
        if (m_JumpContext.m_PhysicUpdateData.velocity.y > 0f)
        {
            animation.CrossFade(FLOATING_UP_IDLE_ANIMATION_NAME);
        }
        else
        {
            animation.CrossFade(FLOATING_DOWN_IDLE_ANIMATION_NAME);
        }
    }

    public void PlayFlipAnimation(float animationDuration)
    {
        // Every flip request stops the inactivity timer and may play a flip sound, even one that
        // is dropped below.
        m_JumpContext.StopInactivityTimer();

        PlayFlipSFX();

        if (m_IsFlipping)
        {
            if (!m_HasFlipQueued)
            {
                // Remaining time is measured in play seconds. Length divided by speed gives the
                // play time, so a 1 s clip at speed 2 lasts 0.5 s; at normalizedTime 0.4 that is
                // 0.2 s played and 0.3 s left, which is under 0.4, so the request is queued.
                float animationLength = animation[m_CurrentFlipAnimationName].length / animation[m_CurrentFlipAnimationName].speed;
                float animationTime = animation[m_CurrentFlipAnimationName].normalizedTime * animationLength;
                if (animationLength - animationTime < INPUT_WINDOW_DURATION)
                {
                    m_HasFlipQueued = true;
                    m_QueuedFlipAnimationDuration = animationDuration;
                }
            }
        }
        else
        {
            if (null != animation)
            {
                // Uses the same platform-relative height as the debug panel in JumpPlayState.
                float heightAbovePlatform = PhysicsController.ToMivilinMeter(
                    m_JumpContext.Mivilin.transform.position.y - m_JumpContext.m_JumpPlatform.transform.position.y);

                m_CurrentFlipAnimationName = FLIP_1_ANIMATION_NAME;
                if (heightAbovePlatform > FLIP_4_HEIGHT_THRESHOLD)
                {
                    m_CurrentFlipAnimationName = FLIP_4_ANIMATION_NAME;
                }
                else if (heightAbovePlatform > FLIP_3_HEIGHT_THRESHOLD)
                {
                    m_CurrentFlipAnimationName = FLIP_3_ANIMATION_NAME;
                }
                else if (heightAbovePlatform > FLIP_2_HEIGHT_THRESHOLD)
                {
                    m_CurrentFlipAnimationName = FLIP_2_ANIMATION_NAME;
                }

                animation.Play(m_CurrentFlipAnimationName);
                // The speed makes the clip fill the requested duration: a 1.2 s clip with a 0.6 s
                // duration plays at speed 2. A zero duration gives infinite speed.
                animation[m_CurrentFlipAnimationName].speed = animation[m_CurrentFlipAnimationName].length / animationDuration;
                // Restarting at zero matters when the same clip was played before.
                animation[m_CurrentFlipAnimationName].normalizedTime = 0.0f;

                m_IsFlipping = true;
                NotifyObservers(eNotifyEvents.FLIP_STARTED);
            }
        }
    }

    public void PlayJumpInAnimation()
    {
        if (null != animation)
        {
            animation.Play(JUMP_IN_ANIMATION_NAME);
            animation[JUMP_IN_ANIMATION_NAME].time = 0;
            animation[JUMP_IN_ANIMATION_NAME].speed = 1f;
        }
    }

    public void PlayJumpCompressAnimation()
    {
        if (null != animation)
        {
            animation.Play(JUMP_COMPRESS_ANIMATION_NAME);
        }
    }

    public void PlayBadJumpAnimation()
    {
        if (null != animation)
        {
            animation.CrossFade(BAD_JUMP_ANIMATION_NAME);
            audio.Stop();
            // A bad jump cancels the flip and any queued one without notifying observers.
            m_IsFlipping = false;
            m_HasFlipQueued = false;
        }
    }

    public void PlayJumpOutAnimation()
    {
        if (null != animation)
        {
            animation.Play(JUMP_END_ANIMATION_NAME);
        }
    }

    public void PlayWinAnimation()
    {
        animation.Play(WIN_ANIMATION_NAME);
    }

    public void PlayLoseAnimation()
    {
        animation.Play(LOSE_ANIMATION_NAME);
    }

    private void OnFlipAnimationComplete()
    {
        // This guard turns a repeated completion, or one that arrives after a bad jump cleared the
        // flag, into a no-op.
        if (m_IsFlipping)
        {
            m_IsFlipping = false;
            NotifyObservers(eNotifyEvents.FLIP_COMPLETED);

            if (m_HasFlipQueued)
            {
                // m_IsFlipping is already false here, so this starts a new flip rather than
                // queuing one, and it again stops the inactivity timer and may play a sound.
                // Clearing the flag afterwards is fine because the start path doesn't read it.
                PlayFlipAnimation(m_QueuedFlipAnimationDuration);
                m_HasFlipQueued = false;
            }
            else
            {
                PlayInAirIdleAnimation();
            }
        }
    }

    private void JumpIn()
    {
        NotifyObservers(eNotifyEvents.ON_JUMP_IN);
    }

    private void JumpExpand()
    {
        NotifyObservers(eNotifyEvents.ON_JUMP_EXPAND);
    }

    private void OnJumpOutComplete()
    {
        NotifyObservers(eNotifyEvents.ON_JUMP_OUT_COMPLETE);
    }

    private void PlayFlipSFX()
    {
        // Don't play the SFX if the last one played is still playing
        if (null != m_LastFlipSFX && AudioManager.Instance.IsSFXPlaying(m_LastFlipSFX))
        {
            return;
        }

        // Picks uniformly from the list, since the integer Range excludes its maximum; an empty
        // list makes the index throw.
        m_LastFlipSFX = m_RandomFlipSFX[Random.Range(0, m_RandomFlipSFX.Count)];
        AudioManager.Instance.PlaySFX(m_LastFlipSFX);
    }
}
