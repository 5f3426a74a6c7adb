/*
 * Reports once per Reset whether a world position lies inside this object's collider bounds,
 * ignoring depth.
 */
using UnityEngine;

public class HurdleHintActivator : MonoBehaviour
{
	public Hurdle.eHurdleType m_HurdleType;
	
	
	private bool m_HasCollided;
	
	public bool CheckCollision(Vector3 worldPosition)
	{
		if(m_HasCollided)
		{
			return false;
		}
		
		// The z is copied from the bounds centre, so only x and y decide the hit.
		worldPosition.z = collider.bounds.center.z;
		
		m_HasCollided = collider.bounds.Contains(worldPosition);
		
		return m_HasCollided;
	}
	
	public void Reset()
	{
		m_HasCollided = false;
	}
}
