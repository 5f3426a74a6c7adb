/*
 * Holds one arrow's parts. SetOnTargetVisual swaps the flying visual for the stuck-in-target one,
 * while aiming fills in m_AboveBullseye and drives m_ReadyStar.
 */
using UnityEngine;

public class ArcheryArrow : MonoBehaviour{
	
	public Transform m_TipAnchor;
	public bool m_AboveBullseye;
	
	public GameObject m_Visual;
	public GameObject m_OnTargetVisual;
	
	public ReadyStarAnimationController m_ReadyStar;
	
	public PhysicUpdateData m_PhysicsData = new PhysicUpdateData();
	
	public void SetOnTargetVisual()
	{
		m_Visual.SetActive(false);
		m_OnTargetVisual.SetActive(true);
	}
}
