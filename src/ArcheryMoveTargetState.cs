/*
 * Slides the target to a randomly chosen anchor and turns its horizontal movement into rope tilt
 * each frame. OnBegin picks the destination, then starts an iTween move and a looping move sound.
 * When the tween finishes, OnMoveCompleted starts the rope swing and marks the state done, which
 * leads to aiming.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArcheryMoveTargetState : ArcheryState {

    private const float MOVEMENT_SPEED = 100.0f;
    private const float DISTANCE_THRESHOLD = 2.0f;
    private const float TARGET_MOVE_SPEED = 300;
    
    public List<Transform> m_TargetAnchors;
    public RopeAnimation m_RopeAnimation;

    /// <summary>
    /// Destination of the previous move; it is held out of the anchor pool until the next move.
    /// </summary>
    private Transform m_NewPosition;
    /// <summary>
    /// Target x from the previous frame, used to measure each frame's movement.
    /// </summary>
    private float m_LastPosition;

    public override void OnBegin ()
    {
        base.OnBegin ();

        if (m_TargetAnchors.Count > 0) {
            int anchorIndex = UnityEngine.Random.Range(0, m_TargetAnchors.Count);

            // The previous destination returns to the pool before the new one is taken out, so the
            // same anchor is never chosen twice in a row. The index was drawn before this append,
            // so it cannot land on the returned anchor.
            if (m_NewPosition != null) {
                m_TargetAnchors.Add(m_NewPosition);
            }
            
            m_NewPosition = m_TargetAnchors[anchorIndex];
            m_TargetAnchors.Remove(m_NewPosition);
        } else {
            // With no anchors, the target tweens to where it already is.
            m_NewPosition = m_ArcheryContext.m_Target.transform;
        }

        m_LastPosition = m_ArcheryContext.m_Target.gameObject.transform.position.x;
        Hashtable args = new Hashtable();
        args.Add("position", m_NewPosition.position);
        args.Add("speed", TARGET_MOVE_SPEED);
        // iTween calls OnMoveCompleted by name on this GameObject when the move ends.
        args.Add("oncomplete", "OnMoveCompleted");
        args.Add("oncompletetarget", gameObject);
        args.Add("easetype", iTween.EaseType.easeInCubic);
        iTween.MoveTo(m_ArcheryContext.m_Target.gameObject, args);

        AudioManager.Instance.PlayLoopingSFX("MoveArcheryTarget", m_ArcheryContext.m_LoopMoveTargetStartSFX, m_ArcheryContext.m_LoopMoveTargetLoopSFX, m_ArcheryContext.m_LoopMoveTargetEndSFX);
    }
    
    public override void OnEnd ()
    {
        base.OnEnd ();
        AudioManager.Instance.StopLoopingSFX("MoveArcheryTarget");
    }
    
    public override void UpdateState ()
    {
        base.UpdateState ();

        // This is the negated x movement. For example, a move from x=100 to x=140 gives -40, which
        // MoveBy turns into a tilt change.
        float deltaPosition = m_LastPosition - m_ArcheryContext.m_Target.gameObject.transform.position.x;

        m_RopeAnimation.MoveBy (deltaPosition);
        m_LastPosition = m_ArcheryContext.m_Target.gameObject.transform.position.x;
    }

    public override string GetNextStateId()
    {
        return eArcheryStateId.AIMING_STATE;
    }

    /// <summary>
    /// The swing starts from whatever tilt the move left.
    /// </summary>
    public void OnMoveCompleted() {
        m_RopeAnimation.StartSwing ();
        m_IsDone = true;
    }

}
