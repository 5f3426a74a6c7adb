using UnityEngine;

/// <summary>
/// An obstacle of the hurdle track: jumped over or slid under, with the hint activator before it.
/// </summary>
public class Hurdle : MonoBehaviour
{
	/// <summary>
	/// How the runner clears the obstacle.
	/// </summary>
	public enum eHurdleType
	{
		JUMP,
		SLIDE
	}

	/// <summary>
	/// This obstacle's type.
	/// </summary>
	public eHurdleType m_HurdleType;

	/// <summary>
	/// Shows the arrow of this obstacle when the runner passes it.
	/// </summary>
	public HurdleHintActivator m_HintActivator;

	/// <summary>
	/// Whether a runner reaching this obstacle at that world position clears it: above its top for a jump
	/// obstacle, sliding for a slide obstacle.
	/// </summary>
	public bool IsClearedBy(Vector3 runnerPosition, bool isSliding)
	{
		return m_HurdleType == eHurdleType.JUMP ? runnerPosition.y > collider.bounds.max.y : isSliding;
	}
}
