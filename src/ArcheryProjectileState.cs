/*
 * Flies the released arrow onto the target or past it. OnBegin takes the bow's arrow, parents it
 * to the context and fixes its depth. If a score level is pending, OnBegin picks a random point on
 * that ring and gives the arrow a physics velocity toward it; otherwise it aims at the outer
 * ring's edge or keeps the arrow's heading. UpdateState either integrates physics until the tip
 * passes the landing point, then snaps and scores the arrow, or flies straight until the tip
 * leaves m_ArrowLimits, playing the miss sound and voice lines. The pending level then selects the
 * hit or the fail state.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArcheryProjectileState : ArcheryState
{
    /// <summary>
    /// At 60 fps a missed arrow moves 25 units per frame.
    /// </summary>
    private const float PROJECTILE_SPEED_FACTOR = 1500.0f; //pixel per second
    /// <summary>
    /// The arrow and its landing point share this z, so the aiming and landing math stays in the
    /// x-y plane.
    /// </summary>
    private const float ARROW_DEPTH = -90.0f;
    private const string CAT_SFX_PATH = "Angry_Meow"; 
    private const string LION_SFX_PATH = "Lion_Roar";
    /// <summary>
    /// There are three miss voice lines, drawn as indices 0 to 2 below.
    /// </summary>
    private const int MISSED_SFX_COUNT = 3;
    /// <summary>
    /// Number of throws after which miss voice lines play even with no hits and a bronze next
    /// trophy.
    /// </summary>
    private const int HINT_ON_MISS_SFX_COUNT = 3;

	public GameObject m_GroundPiece = null;
    
    public BoxCollider m_ArrowLimits = null;

    /// <summary>
    /// Passed to PhysicsController.GetArrowVelocity as the flight speed toward the landing point.
    /// </summary>
    public float m_ArrowAverageSpeed = 15.0f;

    private Vector3 m_FinalPositionOnTarget = Vector3.zero;
    private Vector3 m_ProjectileDirection = Vector3.zero;

    private bool m_HasPlayedMissSFX = false;

    /// <summary>
    /// Indices of miss voice lines already played; each line plays at most once for this state
    /// object.
    /// </summary>
    private List<int> m_MissedVOsPlayed = new List<int>();

    public override void OnBegin ()
    {
        base.OnBegin ();
        
        m_ArcheryContext.m_CurrentThrownArrow = m_ArcheryContext.m_CurrentBowArrow;
        
        m_ArcheryContext.m_CurrentThrownArrow.transform.parent = m_ArcheryContext.transform;
        m_ArcheryContext.m_CurrentThrownArrow.transform.position = new Vector3 (m_ArcheryContext.m_CurrentThrownArrow.transform.position.x,
                                                                                m_ArcheryContext.m_CurrentThrownArrow.transform.position.y,
                                                                                ARROW_DEPTH);

        // A value of -1 marks a miss and later selects the fail state. Any other value is a ring
        // index given to the target.
        if (m_ArcheryContext.m_PendingArrowScoreLevel != -1) {
            m_FinalPositionOnTarget = m_ArcheryContext.m_Target.GetRandomPositionOnRing(m_ArcheryContext.m_PendingArrowScoreLevel, m_ArcheryContext.m_CurrentThrownArrow.m_AboveBullseye);
            m_FinalPositionOnTarget.z = ARROW_DEPTH;
            // Aims from the tip, since the tip is the part that must land on the point.
            m_ProjectileDirection = Vector3.Normalize(m_FinalPositionOnTarget - m_ArcheryContext.m_CurrentThrownArrow.m_TipAnchor.position);

            m_ArcheryContext.m_CurrentThrownArrow.m_PhysicsData.velocity = PhysicsController.GetArrowVelocity(m_ArcheryContext.m_CurrentThrownArrow.m_TipAnchor.position, m_FinalPositionOnTarget, m_ArrowAverageSpeed);

        } else {
            if (m_ArcheryContext.m_UncorrectedScoreLevel != -1) {
                // A ring was crossed, but no score is pending. The arrow heads for the top or
                // bottom anchor of ring 0, the lowest-scoring and outermost ring.
                m_FinalPositionOnTarget = m_ArcheryContext.m_Target.GetEdgePosition(m_ArcheryContext.m_CurrentThrownArrow.m_AboveBullseye);
                m_FinalPositionOnTarget.z = ARROW_DEPTH;
                m_ProjectileDirection = Vector3.Normalize(m_FinalPositionOnTarget - m_ArcheryContext.m_CurrentThrownArrow.transform.position);
            } else {
                // A shot that met no ring keeps the arrow's current heading.
                m_ProjectileDirection = m_ArcheryContext.m_CurrentThrownArrow.transform.right;
            }
            m_HasPlayedMissSFX = false;
        }
        // Flattened to the x-y plane before it orients the arrow.
        m_ProjectileDirection.z = 0.0f;
        m_ArcheryContext.m_CurrentThrownArrow.transform.right = m_ProjectileDirection;
    }
    
    public override void OnEnd ()
    {
        base.OnEnd ();
    }
    
    public override void UpdateState ()
    {
        base.UpdateState ();

        if (m_ArcheryContext.m_PendingArrowScoreLevel != -1) {
            PhysicsController.UpdatePhysicData(m_ArcheryContext.m_CurrentThrownArrow.m_PhysicsData, true, Vector3.zero);

            m_ArcheryContext.m_CurrentThrownArrow.transform.position += m_ArcheryContext.m_CurrentThrownArrow.m_PhysicsData.deltaPositionInWorldUnits;
            // Setting up to (-y, x) of the step turns the arrow's right axis along its motion, so
            // it points where it travels.
            m_ArcheryContext.m_CurrentThrownArrow.transform.up = new Vector3(-m_ArcheryContext.m_CurrentThrownArrow.m_PhysicsData.deltaPositionInWorldUnits.normalized.y, m_ArcheryContext.m_CurrentThrownArrow.m_PhysicsData.deltaPositionInWorldUnits.normalized.x, 0);
            
            // The landing test uses only x, since the arrow flies rightward. Once the tip reaches
            // the landing x, the arrow shifts by the remaining offset so its tip sits exactly on
            // the point.
            if (m_ArcheryContext.m_CurrentThrownArrow.m_TipAnchor.transform.position.x >= m_FinalPositionOnTarget.x) {
                m_ArcheryContext.m_CurrentThrownArrow.transform.position += m_FinalPositionOnTarget - m_ArcheryContext.m_CurrentThrownArrow.m_TipAnchor.transform.position;
                m_ArcheryContext.m_CurrentThrownArrow.GetComponent<ArcheryArrow>().SetOnTargetVisual();
                
                // A hit sound plays only if the list has an entry for this level; with 3 clips,
                // level 4 plays none.
                if (m_ArcheryContext.m_PendingArrowScoreLevel < m_ArcheryContext.m_SequentialHitTargetSFX.Count) {
                    AudioManager.Instance.PlaySFX(m_ArcheryContext.m_SequentialHitTargetSFX[m_ArcheryContext.m_PendingArrowScoreLevel]);
                }

                m_ArcheryContext.m_NumberArrowsHitTarget++;
                
                m_IsDone = true;
                
                // Play VO accordingly to score level
                if(VOConstants.ARCHERY_ARROW_RESULT.ContainsKey(m_ArcheryContext.m_PendingArrowScoreLevel)) {
                    VOController.Instance.PlayShuffledVO(VOConstants.ARCHERY_ARROW_RESULT[m_ArcheryContext.m_PendingArrowScoreLevel]);
                }
            }
        } else {
            m_ArcheryContext.m_CurrentThrownArrow.transform.position += m_ProjectileDirection * PROJECTILE_SPEED_FACTOR * Time.deltaTime;
            
            Vector3 arrowTip = m_ArcheryContext.m_CurrentThrownArrow.m_TipAnchor.position;
            // Pinning the tip's z to the box's minimum z makes the containment check below depend
            // on x and y only.
            arrowTip.z = m_ArrowLimits.bounds.min.z;
            
            // Plays once per throw, as the tip passes the target's x.
            if (arrowTip.x > m_ArcheryContext.m_Target.transform.position.x && !m_HasPlayedMissSFX) {
                m_HasPlayedMissSFX = true;
                AudioManager.Instance.PlaySFX(m_ArcheryContext.m_RandomMissSFX);
                
                // On this path the pending level is -1, so the lookup needs a -1 entry for miss
                // voice lines to play.
                if (VOConstants.ARCHERY_ARROW_RESULT.ContainsKey(m_ArcheryContext.m_PendingArrowScoreLevel)) {
                    // Miss voice plays only after 3 throws, after any hit, or when the next trophy
                    // is not bronze.
                    if (m_ArcheryContext.m_NumberArrowsThrown >= HINT_ON_MISS_SFX_COUNT || m_ArcheryContext.m_NumberArrowsHitTarget > 0 || TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity) != GameEnums.eTrophy.BRONZE)
                    {
                        int randomVOMissedIndex = 0;

                        // Redraws until it finds an unplayed index. Once all 3 are used, the loop
                        // stops after one draw and the Contains check below skips playback.
                        do {
                            randomVOMissedIndex = Random.Range (0, MISSED_SFX_COUNT);
                        } while (m_MissedVOsPlayed.Contains (randomVOMissedIndex) && m_MissedVOsPlayed.Count < MISSED_SFX_COUNT);


                        if(!m_MissedVOsPlayed.Contains(randomVOMissedIndex)) {
                            m_MissedVOsPlayed.Add (randomVOMissedIndex);
                            if (randomVOMissedIndex == 0) {
                                VOController.Instance.PlayVO(VOConstants.ARCHERY_MISSING_TARGET_1);
                            } else if (randomVOMissedIndex == 1) {
                                // The extra sound plays only when PlayVO reports that the line
                                // played.
                                if(VOController.Instance.PlayVO(VOConstants.ARCHERY_MISSING_TARGET_2)){
                                    AudioManager.Instance.PlaySFX(CAT_SFX_PATH);
                                }
                            } else {
                                if(VOController.Instance.PlayVO(VOConstants.ARCHERY_MISSING_TARGET_3)){
                                    AudioManager.Instance.PlaySFX(LION_SFX_PATH);
                                }
                            }
                        }
                        
                    }
                }
            }
            
            // The flight ends once the tip leaves the limits box.
            if (!m_ArrowLimits.bounds.Contains(arrowTip)) {
                m_IsDone = true;
            }
        }
    }

    public override string GetNextStateId()
    {
        if (m_ArcheryContext.m_PendingArrowScoreLevel == -1) {
            return eArcheryStateId.FAIL_STATE;
        }
        return eArcheryStateId.TARGET_HIT_STATE;
    }
}
