/*
 * Shows a row of UI items as a counter. InitItems turns every item on, and each RemoveItem turns
 * off the first still-active item in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICounter : MonoBehaviour
{
    [SerializeField]
    List<GameObject> m_UIItems = new List<GameObject>();

    public void InitItems()
    {
        for (int i = 0; i < m_UIItems.Count; i++)
        {
            m_UIItems[i].SetActive(true);
        }
    }

    public void RemoveItem()
    {
        for (int i = 0; i < m_UIItems.Count; i++)
        {
            // When all items are already off, RemoveItem does nothing.
            if (m_UIItems[i].activeSelf)
            {
                m_UIItems[i].SetActive(false);
                return;
            }
        }
    }
}
