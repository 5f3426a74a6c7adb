/*
 * Runs the play phase of the jump activity. On begin it runs the base play-state logic and then
 * switches the shared context to the intro state. While debug mode is on, it also draws a small
 * text panel of live figures read from the jump context: the character's height above the jump
 * platform, the jump counters and, during the in-air state, a predicted air time.
 */
using UnityEngine;
using System;

public class JumpPlayState : GameFlowPlayState
{
    //-------------------------------------------------------------------------------------------------
    // Methods
    //-------------------------------------------------------------------------------------------------
    private void OnGUI()
    {
        // This is an explicit cast, so a null context gives null and is caught below, while a
        // context of another type throws InvalidCastException.
        JumpContext jumpContext = (JumpContext)m_ActivityContext;

        if (null == jumpContext || null == jumpContext.CurrentState || !ToggleDebugButton.m_IsDebugOn)
        {
            return;
        }

        // Scales all later GUI drawing by the debug scale, so the panel's size and position follow
        // that setting.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, ToggleDebugButton.m_GuiScale);

        // Height is the vertical distance from the jump platform up to the character, converted by
        // PhysicsController.ToMivilinMeter and shown with one decimal.
        float heightToShow = PhysicsController.ToMivilinMeter(jumpContext.Mivilin.transform.position.y - jumpContext.m_JumpPlatform.transform.position.y);
        string message = String.Format("Height: {0}\nCurrent jump: {1}\nGood jumps: {2}\n",
            heightToShow.ToString("0.0"), jumpContext.m_CurrentNumJumps.ToString(), jumpContext.m_ConsecutiveSuccessfulJumps.ToString());

        if (jumpContext.CurrentState.StateId == eJumpStateId.IN_AIR_STATE)
        {
            // Air time is appended with two decimals and no label or newline, computed from the
            // converted character and platform heights and the current vertical velocity.
            message += PhysicsController.AirTime(
                PhysicsController.ToMivilinMeter(jumpContext.Mivilin.transform.position.y),
                jumpContext.m_PhysicUpdateData.velocity.y,
                PhysicsController.ToMivilinMeter(jumpContext.m_JumpPlatform.transform.position.y)).ToString("0.00");
        }

        // The y value is in scaled GUI units, so the panel starts at mid-screen only when the
        // debug scale is one.
        GUI.TextArea(new Rect(0, Screen.height / 2f, 100, 100), message);
    }

    public override void OnBegin()
    {
        base.OnBegin();
        // Switches to the intro state only after the base begin logic has run.
        m_ActivityContext.SetCurrentState(eJumpStateId.INTRO_STATE);
    }

    public override void OnEnd()
    {
        base.OnEnd();
    }

    public override string GetNextStateId()
    {
        return base.GetNextStateId();
    }
}
