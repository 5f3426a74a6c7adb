using UnityEngine;

/// <summary>
/// An item of a scroll list, known to the list by its id.
/// </summary>
public class ScrollDataItem : MonoBehaviour
{
	/// <summary>
	/// The item's id in its list.
	/// </summary>
	public string m_ItemId;
}
