/*
 * Handles a missed shot. It counts the arrow as thrown, may play a coaching voice line, and
 * finishes on the first update with time passed. It then goes to the outro once 10 arrows are
 * thrown, and otherwise back to moving the target.
 */
using UnityEngine;

public class ArcheryFailState : ArcheryState
{
	private const float TIME_TO_WAIT = 0f;
    
	private float m_TimeWaited;
	
    public override void OnBegin ()
    {
        base.OnBegin ();
		m_ArcheryContext.m_NumberArrowsThrown++;
		
		if( TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity) == GameEnums.eTrophy.BRONZE )
		{
			// The no-aiming line plays only on the second or third throw, only when no arrow has
			// hit yet, and only while bronze is the next trophy.
			if( m_ArcheryContext.m_NumberArrowsThrown == 2 || m_ArcheryContext.m_NumberArrowsThrown == 3 )
			{
				if( m_ArcheryContext.m_NumberArrowsHitTarget == 0 )
				{
                    VOController.Instance.PlayVO(VOConstants.ARCHERY_NO_AIMING);
				}
			}
		}
		
		m_TimeWaited = 0f;
    }
		
	public override void UpdateState ()
	{
        base.UpdateState ();

        m_TimeWaited += Time.deltaTime;

        // With a wait of 0, any frame with a positive deltaTime ends the state.
        if(m_TimeWaited > TIME_TO_WAIT)
        {
            m_IsDone = true;
        }
	}
	
	public override string GetNextStateId()
	{
		if(m_ArcheryContext.m_NumberArrowsThrown >= ArcheryContext.MAX_ARROW)
		{
			return eArcheryStateId.OUTRO_STATE;
		}
		return eArcheryStateId.MOVE_TARGET_STATE;
	}
}
