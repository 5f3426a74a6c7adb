/*
 * Holds the target's rings, sorted by points, and answers geometry questions about them. It finds
 * which ring an aim line crosses, gives a ring's points, and picks a random landing point inside a
 * ring. For misses it gives edge points and random directions. Ring index is the score level
 * throughout, and index 0 is the lowest-scoring, outermost ring.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArcheryTarget : MonoBehaviour {

    private const float MISSED_RANDOM_SLOPE_LOWER_RANGE = 0.1f;
    private const float MISSED_RANDOM_SLOPE_UPPER_RANGE = 0.5f;

    [SerializeField]
    protected List<ArcheryTargetRing> m_Rings = null;

	/// <summary>
	/// For example, five rings give a highest level of 4.
	/// </summary>
	public int HighestScoreLevel{ get { return m_Rings != null ? m_Rings.Count - 1 : 0; } }

	#region MonoBehaviour

	void Start () {
        if (m_Rings != null && m_Rings.Count > 0) {
            // Sorting ascending by points puts the lowest-scoring ring at index 0; every
            // index-based method relies on this order.
            m_Rings.Sort(new System.Comparison<ArcheryTargetRing>(Compare));
        }
	}

	#endregion // MonoBehaviour

	#region ArcheryTarget

	public int GetPoints( int scoreLevel )
	{
		// Out-of-range levels, including -1 for a miss, score 0.
		if ( scoreLevel >= m_Rings.Count || scoreLevel < 0 )
		{
			return 0;
		}
		
		return m_Rings[scoreLevel].m_Points;
	}

    public int GetScoreLevel(Vector3 aimPosition, Vector3 aimDirection) {
        
        // Compares slopes rather than angles; a vertical aim, with x of 0, gives an infinite
        // slope.
        float aimSlope = aimDirection.y / aimDirection.x;

        // Checks from the highest-scoring ring down, so the innermost ring that fits wins. A ring
        // accepts the aim when its slope lies between the slopes from aimPosition to the ring's
        // bottom and top anchors. For example, bottom -0.1 and top 0.3 accept an aim slope of 0.1.
        for (int i = m_Rings.Count - 1; i >= 0; --i) {

            float ringTopSlope = (m_Rings[i].m_TopAnchor.position.y - aimPosition.y)/(m_Rings[i].m_TopAnchor.position.x - aimPosition.x);
            float ringBottomSlope = (m_Rings[i].m_BottomAnchor.position.y - aimPosition.y)/(m_Rings[i].m_BottomAnchor.position.x - aimPosition.x);

            if (aimSlope <= ringTopSlope && aimSlope >= ringBottomSlope) {
                return i;
            }
        }

        return -1;
    }

    public Vector3 GetEdgePosition(bool forTopHalf)
    {
        return forTopHalf ? m_Rings[0].m_TopAnchor.position : m_Rings[0].m_BottomAnchor.position;
    }

    public Vector3 GetRandomPositionOnRing(int scoreLevel, bool aboveBullseye)
    {

        // An invalid level returns the world origin, not a point on the target.
        if (scoreLevel >= m_Rings.Count || scoreLevel < 0)
        {
            return Vector3.zero;
        }

        // Samples inside an ellipse. Taking 90% of this ring's half-width keeps the point off the
        // outer edge, and 110% of the next ring's half-width keeps it off the inner ring.
        float length = 0.9f * Mathf.Abs(m_Rings[scoreLevel].m_RightAnchor.position.x - m_Rings[scoreLevel].m_LeftAnchor.position.x) / 2;
        float innerLength = 0;
        if (scoreLevel < m_Rings.Count - 1)
        {
             // The innermost ring has no inner ring, so innerLength stays 0.
             innerLength = 1.1f * Mathf.Abs(m_Rings[scoreLevel + 1].m_RightAnchor.position.x - m_Rings[scoreLevel + 1].m_LeftAnchor.position.x) / 2;
        }

        float x = Random.Range (-length, length);

        // For the chosen x, the offset lies between the inner and outer circles' heights at that
        // x, with 0 when x is outside the inner circle. For example, length 10, innerLength 6 and
        // x 8 give a range of 0 to 6.
        float minRadius = Mathf.Sqrt(Mathf.Clamp( (innerLength * innerLength) - (x*x), 0, (length*length)));
        float maxRadius = Mathf.Sqrt((length * length) - (x * x));

        float radius = Random.Range(minRadius, maxRadius);

        float halfHeight = 0.9f * Mathf.Abs(m_Rings[scoreLevel].m_TopAnchor.position.y - m_Rings[scoreLevel].m_BottomAnchor.position.y) / 2;
        // Rescales from the circle to the ring's 90% half-height; the sign then picks above or
        // below the bullseye.
        radius *= halfHeight/length;
        if (!aboveBullseye) {
            radius = -radius;
        }

        // The offset is relative to the target object, which also supplies z.
        return new Vector3(x, radius, 0) + this.gameObject.transform.position;
    }

    public Vector3 GetRandomMissedDirection(Vector3 startPosition) {
        // Tilts the direction by 0.1 to 0.5 in y, away from the outermost ring.
        float randomSlopeOffset = Random.Range(MISSED_RANDOM_SLOPE_LOWER_RANGE, MISSED_RANDOM_SLOPE_UPPER_RANGE);

        // Vector is pointing to the last ring's bottom anchor
        Vector3 directionVector = Vector3.Normalize(m_Rings[0].m_BottomAnchor.position - startPosition);

        // Adding a variation to the direction
        directionVector.y -= randomSlopeOffset;

        // If the number is positive, the direction will be to the upper anchor and not below
        bool upperDirection = Mathf.Sign(Random.Range(-1.0f, 1.0f)) > 0;

        // About half the time the direction is rebuilt toward the top anchor and tilted upward
        // instead.
        if (upperDirection) {
            directionVector = Vector3.Normalize(m_Rings[0].m_TopAnchor.position - startPosition);
            directionVector.y += randomSlopeOffset;
        }

        return directionVector;
    }

    #endregion // ArcheryTarget

	/// <summary>
	/// Ascending by points. Rings with equal points have no guaranteed order, because List.Sort is
	/// unstable.
	/// </summary>
	private int Compare(ArcheryTargetRing a, ArcheryTargetRing b)
	{
		if (a.m_Points > b.m_Points)
		{
			return 1;
		}
		else if (a.m_Points == b.m_Points)
		{
			return 0;
		}
		
		return -1;
	}
}
