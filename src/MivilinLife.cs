/*
 * Builds and tracks a row of life counters. InitLife lays out one middle segment per life, centred
 * in the container, each carrying a life icon. It then caps the row with left and right pieces
 * placed against the outer segments' edges. RemoveLife takes away the rightmost icon, and IsDead
 * is true once none remain. Segments and caps stay in place when icons are removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MivilinLife : MonoBehaviour
{
	private const float LIFE_Z_OFFSET = -0.2f;
	
	public GameObject m_LeftPartTemplate;
	public GameObject m_MiddlePartTemplate;
	public GameObject m_RightPartTemplate;
	
	public GameObject m_LifeTemplate;
	
	public Transform m_LifeContainer;
	
	private List<GameObject> m_Lives = new List<GameObject>();
	
	public bool IsDead
	{
		get { return m_Lives.Count == 0; }
	}
	
	public void InitLife(int lifeCount)
	{
		float halfDistance = 0;
		
	    // Inner
		for(int i = 0; i < lifeCount; i++)
		{
			GameObject innerCounter = Instantiate(m_MiddlePartTemplate) as GameObject;
			innerCounter.transform.parent = m_LifeContainer;
			
			float innerCounterWidth = innerCounter.renderer.bounds.size.x;
			
			if(i == 0)
			{
				float totalWidth = lifeCount * innerCounterWidth;
				// The first segment's width is used for every segment to centre the row. For 3
				// segments of width 2, halfDistance is 3 - 1 = 2, so centres land at -2, 0 and 2.
				halfDistance = totalWidth / 2 - (innerCounterWidth / 2);
			}
			
			innerCounter.transform.localPosition = new Vector3(-halfDistance + (innerCounterWidth * i), 0, 0);
			
			GameObject life = Instantiate(m_LifeTemplate) as GameObject;
			life.transform.parent = innerCounter.transform;
			// The icon sits at its segment's centre, offset by -0.2 in z.
			life.transform.localPosition = new Vector3(0, 0, LIFE_Z_OFFSET);
			m_Lives.Add(life);
		}
		
		// The caps are added after the loop because they are positioned from the first and last
		// segments' bounds.
		AddLeftCounter();
		AddRightCounter();
	}
	
	public void RemoveLife()
	{
		if(m_Lives.Count > 0)
		{
			// Taking from the end makes icons disappear right to left.
			GameObject life = m_Lives[m_Lives.Count - 1];
			// Deactivating hides the icon at once, since Destroy takes effect only at the end of
			// the frame.
			life.SetActive(false);
			
			m_Lives.RemoveAt(m_Lives.Count - 1);
			
			Destroy(life);
		}
	}
	
	private void AddLeftCounter()
	{
		GameObject leftCounter = Instantiate(m_LeftPartTemplate) as GameObject;
		leftCounter.transform.parent = m_LifeContainer;
		float leftCounterWidth = leftCounter.renderer.bounds.size.x;
		
		float lastLeftBoundary = 0;
		
		if(m_Lives.Count > 0)
		{
			// The left cap's centre goes half its width left of the first segment's world left
			// edge, so the two touch. With no lives, the edge is world x 0.
			lastLeftBoundary = m_Lives[0].transform.parent.renderer.bounds.min.x;
		}
		
		// leftBoundary - (counterWidth / 2)
		leftCounter.transform.localPosition = Vector3.zero;
		
		leftCounter.transform.position = new Vector3(lastLeftBoundary - (leftCounterWidth / 2), leftCounter.transform.position.y, leftCounter.transform.position.z);
	}
	
	private void AddRightCounter()
	{
		GameObject rightCounter = Instantiate(m_RightPartTemplate) as GameObject;
		rightCounter.transform.parent = m_LifeContainer;
		float rightCounterWidth = rightCounter.renderer.bounds.size.x;
		
		float lastRightBoundary = 0;
		
		if(m_Lives.Count > 0)
		{
			// Mirrors the left cap, using the last segment's world right edge.
			lastRightBoundary = m_Lives[m_Lives.Count - 1].transform.parent.renderer.bounds.max.x;
		}
		
		// rightBoundary  + (counterWidth / 2)
		rightCounter.transform.localPosition = Vector3.zero;
		rightCounter.transform.position = new Vector3(lastRightBoundary + (rightCounterWidth / 2), rightCounter.transform.position.y, rightCounter.transform.position.z);
	}
}
