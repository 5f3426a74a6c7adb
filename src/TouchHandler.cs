using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// How the touch dispatcher treats one touchable: its priority, whether a touch it claims is kept
/// from handlers of lower priority, whether it follows several touches at once, and the touches it
/// has claimed.
/// </summary>
public class TouchHandler
{
	/// <summary>
	/// Handlers of a higher priority are offered a touch first.
	/// </summary>
	public enum Priority
	{
		High,
		Medium
	}

	/// <summary>
	/// A touch this handler claims is not offered to handlers after it.
	/// </summary>
	public bool m_swallowsTouches = false;

	/// <summary>
	/// Whether new touches are offered while this handler has one claimed already.
	/// </summary>
	public bool m_HandleMultipleTouch = false;

	/// <summary>
	/// Whether claiming a touch drops the touches claimed before it.
	/// </summary>
	public bool m_CancelPreviousTouches = false;

	/// <summary>
	/// The finger ids of the touches this handler follows.
	/// </summary>
	public List<int> m_claimedTouches = new List<int>();

	/// <summary>
	/// The touchable's priority.
	/// </summary>
	public Priority m_Priority;

	/// <summary>
	/// The touchable given the touches.
	/// </summary>
	public ITouchable m_Touchable;

	/// <summary>
	/// Whether the touchable takes touches anywhere; otherwise only on its collider (or renderer).
	/// </summary>
	public bool m_IsFullScreen;

	/// <summary>
	/// A handler of a touchable at a priority, full-screen or not.
	/// </summary>
	public TouchHandler(ITouchable touchable, Priority priority, bool isFullScreen)
	{
		m_Touchable = touchable;
		m_Priority = priority;
		m_IsFullScreen = isFullScreen;
	}

	/// <summary>
	/// Whether the touchable's object is live and active.
	/// </summary>
	public bool IsActive
	{
		get
		{
			Component component = (Component)m_Touchable;
			return component != null && component.gameObject.activeInHierarchy;
		}
	}

	/// <summary>
	/// Whether a screen position falls on the touchable: its collider's bounds, or its renderer's,
	/// in world space, the depth left out.
	/// </summary>
	public bool Contains(Vector2 screenPosition)
	{
		Component component = (Component)m_Touchable;
		Bounds bounds = component.collider != null ? component.collider.bounds : component.renderer.bounds;
		Vector3 point = Camera.main.ScreenToWorldPoint(screenPosition);
		point.z = bounds.center.z;
		return bounds.Contains(point);
	}
}
