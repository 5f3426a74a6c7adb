/*
 * Shifts the parallax vertically by the start position's height plus CAMERA_OFFSET. It then
 * initializes the mushroom with the highest streak key (6), the initial streak and the game timer,
 * and finishes at once.
 */
using UnityEngine;

public class JumpLoadingState : JumpState
{
	private const float CAMERA_OFFSET = -110f;

	public override void OnBegin()
	{
		base.OnBegin();

		Vector3 deltaMove = new Vector3(0f, 
		                                m_JumpContext.m_StartPosition.position.y + CAMERA_OFFSET,
		                                0f);

		m_JumpContext.m_ParallaxController.MoveBy(deltaMove);

		m_JumpContext.m_TrampolineMushroom.Init(m_JumpContext.SUCCESSFUL_JUMPS_BONUS.Keys[m_JumpContext.SUCCESSFUL_JUMPS_BONUS.Count - 1], JumpContext.INITIAL_CONSECUTIVE_GOOD_JUMPS, m_JumpContext.m_GameTimer);

		m_IsDone = true;
	}
	
	public override void OnEnd()
	{
		base.OnEnd();
	}
	
	public override void UpdateState()
	{
		base.UpdateState();
	}
	
	public override string GetNextStateId()
	{
		return null;
	}
}
