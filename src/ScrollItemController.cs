using UnityEngine;

/// <summary>
/// A sideways scroll list: its content holds the items and moves so that the selected item sits at
/// the list's centre. Scrolling to an item moves the content over frames at a speed.
/// </summary>
public class ScrollItemController : MonoBehaviour
{
	/// <summary>
	/// The moving holder of the items.
	/// </summary>
	public Transform m_Content;

	/// <summary>
	/// The item at the centre.
	/// </summary>
	public ScrollDataItem m_SelectedItem;

	private ScrollDataItem m_TargetItem;
	private float m_Speed;
	private bool m_SelectOnArrival;

	/// <summary>
	/// The item at the centre.
	/// </summary>
	public ScrollDataItem GetSelectedComponent()
	{
		return m_SelectedItem;
	}

	/// <summary>
	/// Scrolls to the item of that id at speed (units a second), or at once when immediate; when
	/// select is set, the item becomes the selected one once it is centred.
	/// </summary>
	public void ScrollTo(float speed, string itemId, bool select, bool immediate)
	{
		foreach (ScrollDataItem item in m_Content.GetComponentsInChildren<ScrollDataItem>())
		{
			if (item.m_ItemId == itemId)
			{
				m_TargetItem = item;
			}
		}
		m_Speed = speed;
		m_SelectOnArrival = select;
		if (immediate && m_TargetItem != null)
		{
			MoveContent(float.MaxValue);
		}
	}

	private void Update()
	{
		if (m_TargetItem != null)
		{
			MoveContent(m_Speed * Time.deltaTime);
		}
	}

	private void MoveContent(float maxDistance)
	{
		Vector3 position = m_Content.localPosition;
		float centred = -m_TargetItem.transform.localPosition.x;
		position.x = Mathf.MoveTowards(position.x, centred, maxDistance);
		m_Content.localPosition = position;
		if (position.x == centred)
		{
			if (m_SelectOnArrival)
			{
				m_SelectedItem = m_TargetItem;
			}
			m_TargetItem = null;
		}
	}
}
