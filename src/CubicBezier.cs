using UnityEngine;

/// <summary>
/// A cubic Bezier curve through four control points in the scene.
/// </summary>
public class CubicBezier : MonoBehaviour
{
	public Transform m_Start;
	public Transform m_StartTangent;
	public Transform m_EndTangent;
	public Transform m_End;

	/// <summary>
	/// The world position on the curve at t, from 0 (start) to 1 (end).
	/// </summary>
	public Vector3 PositionOnBezier(float t)
	{
		float u = 1f - t;
		return u * u * u * m_Start.position
			+ 3f * u * u * t * m_StartTangent.position
			+ 3f * u * t * t * m_EndTangent.position
			+ t * t * t * m_End.position;
	}
}
