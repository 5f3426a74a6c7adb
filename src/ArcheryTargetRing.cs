/*
 * One scoring ring: four anchors whose positions ArcheryTarget reads as the ring's extent, plus
 * the ring's point value.
 */
using UnityEngine;

public class ArcheryTargetRing : MonoBehaviour {

    public Transform m_TopAnchor = null;
    public Transform m_BottomAnchor = null;
    public Transform m_LeftAnchor = null;
    public Transform m_RightAnchor = null;
    public int m_Points = 0;

}
