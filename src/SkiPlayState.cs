/*
 * Play state of the ski activity. On begin it moves the ski context to its intro state and starts
 * a looping ambience under the key "MountainAmbience", which OnEnd stops with the same key. While
 * the debug toggle is on, it draws the runner's speed on screen.
 */
using UnityEngine;

public class SkiPlayState : GameFlowPlayState
{
    [SerializeField]
    private AudioClip m_AmbienceLoop;

    public SkiPlayState()
    {
    }

    void OnGUI()
    {
        SkiContext context = (SkiContext)m_ActivityContext;

        // Drawing is skipped when there is no context, the context has no current state, or debug
        // is off.
        if ( null == context || null == context.CurrentState || !ToggleDebugButton.m_IsDebugOn )
        {
            return;
        }

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, ToggleDebugButton.m_GuiScale);

        // The speed shown is the magnitude of the whole velocity vector, not only its x part.
        string text = string.Format("Speed: {0}\n",
                                    context.m_PhysicsData.velocity.magnitude.ToString());

        GUI.TextArea(new Rect(0, 0, 100, 100), text);
    }

    public override void OnBegin()
    {
        base.OnBegin();

        m_ActivityContext.SetCurrentState(eSkiStateId.INTRO_STATE);

        AudioManager.Instance.PlayLoopingSFX("MountainAmbience", null, m_AmbienceLoop);
    }

    public override void OnEnd()
    {
        base.OnEnd();

        AudioManager.Instance.StopLoopingSFX("MountainAmbience");
    }

    public override string GetNextStateId()
    {
        return base.GetNextStateId();
    }
}
