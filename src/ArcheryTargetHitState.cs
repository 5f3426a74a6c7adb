/*
 * Scores a landed arrow. It parents the arrow to the target sprite, counts the throw, shows the
 * animated points and jolts the rope. After a second it starts the rope swing and moves to the
 * next target, or to the outro once the arrow limit is reached.
 */
using UnityEngine;

public class ArcheryTargetHitState : ArcheryState {
    private const float TIME_TO_WAIT = 1.0f;
    private const float IMPACT = 2.0f;
    private const float MAX_POINT = 5.0f;
    private const int STOP_HINT_COUNTER = 1;
    private float m_TimeWaited;

    /// <summary>
    /// Counts hits for this state object across the whole game, not per arrow.
    /// </summary>
    private int m_HitCounter = 0;
    
    public override void OnBegin ()
    {
        base.OnBegin ();

        // The first hit turns hints off for the rest of the game.
        m_HitCounter++;
        if (m_HitCounter == STOP_HINT_COUNTER)
        {
            m_ArcheryContext.PlayHints = false;
        }

        // Parenting to the sprite makes the arrow move with the target afterwards.
        m_ArcheryContext.m_CurrentThrownArrow.transform.parent = m_ArcheryContext.m_TargetSprite;
        m_ArcheryContext.m_NumberArrowsThrown++;
        
        m_TimeWaited = 0;

        float points = m_ArcheryContext.m_Target.GetPoints(m_ArcheryContext.m_PendingArrowScoreLevel);
        
        //Score
        Vector3 endPoint = m_ArcheryContext.m_CurrentThrownArrow.m_TipAnchor.transform.position;

        //Animated Score
        AnimatedScoreManager.Instance.PlayAnimatedScore(points, AnimatedFont.eAnimatedFontSize.LARGE, endPoint, m_ArcheryContext.m_PendingArrowScoreLevel == MAX_POINT - 1, AnimatedScoreManager.eAnimatedFontColor.BLUE);

        // Swings from rest with a fixed 2-degree amplitude.
        m_ArcheryContext.m_RopeAnimation.StartImpact (IMPACT);
    }
    
    public override void UpdateState ()
    {
        base.UpdateState ();

        m_TimeWaited += Time.deltaTime;

        if (m_TimeWaited > TIME_TO_WAIT) {
            m_ArcheryContext.m_RopeAnimation.StartSwing();
            m_IsDone = true;
        }
    }
    
    public override string GetNextStateId ()
    {
        if (m_ArcheryContext.m_NumberArrowsThrown >= ArcheryContext.MAX_ARROW) {
            // Records whether scores are still animating, so the outro can wait for them.
            m_ArcheryContext.WaitingToOutro = !AnimatedScoreManager.Instance.IsEmpty;
            
            return eArcheryStateId.OUTRO_STATE;
        } else {
            return eArcheryStateId.MOVE_TARGET_STATE;
        }
    }
}
