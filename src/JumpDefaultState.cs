/*
 * Bounces a position held in m_DummyPosition rather than the Mivilin, scrolling the parallax by
 * its motion each frame, starting from a target height of 5.
 */
using UnityEngine;

public class JumpDefaultState : JumpState
{
	private float m_CurrentTargetHeight = 5;
	public GameObject m_Dummy;
	private PhysicUpdateData m_PhysicUpdateData = new PhysicUpdateData(); // Mivilin physics data
	private Vector3 m_DummyPosition = Vector3.zero;

	public override void OnBegin()
	{
		base.OnBegin();

		m_PhysicUpdateData.velocity.y = PhysicsController.GetVelocityForHeight(m_CurrentTargetHeight);
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
	}
	
	public override void UpdateState()
	{
		base.UpdateState();

		PhysicsController.UpdatePhysicData(m_PhysicUpdateData, true, Vector3.zero);

		m_DummyPosition += m_PhysicUpdateData.deltaPosition;

		if(m_DummyPosition.y < 0.0f)
		{
			// The int overload of Random.Range gives a whole height from 15 to 19; the velocity is
			// recomputed on each frame the position stays below zero.
			m_CurrentTargetHeight = Random.Range(15, 20);
			m_PhysicUpdateData.velocity.y = PhysicsController.GetVelocityForHeight(m_CurrentTargetHeight);

		}

		m_JumpContext.m_ParallaxController.MoveBy(m_PhysicUpdateData.deltaPositionInWorldUnits);
	}

	public override string GetNextStateId()
	{
		return eJumpStateId.OUTRO_STATE;
	}
}
