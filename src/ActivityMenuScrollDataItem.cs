/*
 * Scroll list item that adds top and bottom anchor transforms.
 */
using UnityEngine;

public class ActivityMenuScrollDataItem : ScrollDataItem
{
	public Transform	m_TopAnchor;
	public Transform	m_BottomAnchor;
}
