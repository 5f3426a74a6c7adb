/*
 * Starts a jump round. It plays the character's jump-in animation, the start platform animation
 * and the jump-in sound, disables the flip button, hides its icon and begins the countdown. Each
 * update pins the character to the start position and shifts the parallax by the same vertical
 * amount. The state finishes when the TrampolineMivilin reports ON_JUMP_IN, and then hands over to
 * the jump-in state.
 */
using UnityEngine;

public class JumpStartState : JumpState
{
    //-------------------------------------------------------------------------------------------------
    // Methods
    //-------------------------------------------------------------------------------------------------
    public override void OnBegin()
    {
        base.OnBegin();

        m_JumpContext.m_TrampolineMivilin.PlayJumpInAnimation();
        m_JumpContext.m_StartPlatformAnimation.Play();
        AudioManager.Instance.PlaySFX(m_JumpContext.m_JumpInSFX, false);

        // Disable the flip UI.
        m_JumpContext.m_FlipButton.SetEnabled(false);
        if (null != m_JumpContext.m_FlipButton.m_IconSprite)
        {
            m_JumpContext.m_FlipButton.m_IconSprite.gameObject.SetActive(false);
        }

        m_JumpContext.m_Countdown.Begin();
    }

    public override void UpdateState()
    {
        base.UpdateState();

        // Smoothly transition to the position of the jump platform.
        Vector3 deltaMove = new Vector3(0.0f, m_JumpContext.m_StartPosition.position.y - m_JumpContext.Mivilin.transform.position.y, 0.0f);
        // The offset is taken before the snap on the next line, so the parallax moves by exactly
        // the distance the character jumps to; for example, a start at y 2 with the character at y
        // 5 gives a move of -3.
        m_JumpContext.m_ParallaxController.MoveBy(deltaMove);
        m_JumpContext.Mivilin.transform.position = m_JumpContext.m_StartPosition.position;
    }

    public override string GetNextStateId()
    {
        return eJumpStateId.JUMP_IN_STATE;
    }

    public override void OnNotify(ISubject subject, object args)
    {
        // Notifications are ignored while m_IsRunning is false, so events that arrive outside this
        // state's run can't end it.
        if (!m_IsRunning)
        {
            return;
        }

        base.OnNotify(subject, args);

        if (subject is TrampolineMivilin)
        {
            // The args are cast without a check, so every TrampolineMivilin notification must carry
            // an eNotifyEvents value.
            if ((TrampolineMivilin.eNotifyEvents)args == TrampolineMivilin.eNotifyEvents.ON_JUMP_IN)
            {
                m_IsDone = true;
            }
        }
    }
}
