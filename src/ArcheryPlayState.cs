/*
 * The top-level play state for archery. On begin it enters the intro sub-state and starts looping
 * ambience, and on end it stops that ambience. Each frame it drifts the parallax clouds, and when
 * debug is toggled it draws the raw and corrected score levels.
 */
using UnityEngine;
using System;

public class ArcheryPlayState : GameFlowPlayState
{
    private const float CLOUD_VELOCITY = 10.0f;
    
    [SerializeField] private AudioClip m_AmbienceLoop = null;

    private void OnGUI()
    {
        ArcheryContext context = (ArcheryContext)m_ActivityContext;
        
        if(null == context || !ToggleDebugButton.m_IsDebugOn)
            return;
        
        // Scales all GUI drawing by the debug scale, so the rectangle below is given in unscaled
        // units.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, ToggleDebugButton.m_GuiScale);
        
        string text = String.Format("RawScoreLevel: {0}\nFinalScoreLevel: {1}", 
                                    context.m_UncorrectedScoreLevel.ToString(),
                                    context.m_PendingArrowScoreLevel.ToString());

        GUI.TextArea(new Rect(0f, 400f, 120f, 80f), text);
    }

    public override void OnBegin()
    {
        base.OnBegin();
        
        // Archery sub-states take over from here, beginning with the intro.
        m_ActivityContext.SetCurrentState(eArcheryStateId.INTRO_STATE);
        AudioManager.Instance.PlayLoopingSFX("ArcheryAmbience",null,m_AmbienceLoop,null);
    }

    public override void OnEnd()
    {
        base.OnEnd();
        AudioManager.Instance.StopLoopingSFX("ArcheryAmbience");
    }

    public override void UpdateState()
    {
        base.UpdateState();
        
        ArcheryContext context = (ArcheryContext)m_ActivityContext;
        
        if(null == context)
            return;
        
        // Clouds move right at 10 units per second whatever the frame rate; at 60 fps that is
        // about 0.17 units per frame.
        context.m_ParallaxController.MoveBy(new Vector3(CLOUD_VELOCITY * Time.deltaTime, 0.0f, 0.0f));
    }

    public override string GetNextStateId()
    {
        return base.GetNextStateId();
    }
}
