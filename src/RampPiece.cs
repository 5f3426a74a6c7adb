/*
 * Holds the two anchor transforms that RampGenerator uses to join ramp pieces end to start.
 */
using UnityEngine;

public class RampPiece : MonoBehaviour
{
    public Transform m_StartAnchor;
    public Transform m_EndAnchor;
}
