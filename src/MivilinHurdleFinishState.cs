using UnityEngine;

/// <summary>
/// The race is over: the runner stops and plays its finish clip.
/// </summary>
public class MivilinHurdleFinishState : MivilinHurdleState
{
	public override void OnBegin()
	{
		base.OnBegin();

		m_MivilinHurdleContext.PhysicData.velocity.x = 0f;
		m_MivilinHurdleContext.m_MivilinPuppet.animation.CrossFade("finish", 0.2f);
	}
}
