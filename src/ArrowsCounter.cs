/*
 * Shows the remaining arrows as icons. InitArrows shows them all, and each RemoveArrow hides the
 * last icon still shown.
 */
using UnityEngine;

public class ArrowsCounter : MonoBehaviour {
    public GameObject m_ArrowPrefab = null;
    public GameObject[] m_Arrows;

    private int m_CurrentIndex = 0;

	public void InitArrows()
	{
		for( int i = 0; i < m_Arrows.Length; i++ )
		{
			m_Arrows[i].SetActive( true );
		}

		m_CurrentIndex = m_Arrows.Length - 1;
	}

	public void RemoveArrow()
	{
		m_Arrows[m_CurrentIndex].SetActive( false );
		m_CurrentIndex--;
	}
}
