using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the engine's touches each frame and gives them to the registered touch handlers. A touch
/// that begins is offered to the handlers by priority (registration order within one); a handler
/// claiming it gets its moves and its end, and a swallowing handler keeps it from the handlers after
/// it. The host adds this component to its scene; one is made when a handler registers without it.
/// </summary>
public class TouchDispatcher : MonoBehaviour
{
	private const string INSTANCE_OBJECT_NAME = "TouchDispatcher";

	private static TouchDispatcher m_Instance = null;

	private List<TouchHandler> m_Handlers = new List<TouchHandler>();

	/// <summary>
	/// Adds a handler to the dispatcher, making one when the scene has none.
	/// </summary>
	public static void AddHandler(TouchHandler handler)
	{
		if (m_Instance == null)
		{
			new GameObject(INSTANCE_OBJECT_NAME).AddComponent<TouchDispatcher>();
		}
		m_Instance.m_Handlers.Add(handler);
	}

	/// <summary>
	/// Removes a handler from the dispatcher.
	/// </summary>
	public static void RemoveHandler(TouchHandler handler)
	{
		if (m_Instance != null)
		{
			m_Instance.m_Handlers.Remove(handler);
		}
	}

	/// <summary>
	/// The newest dispatcher takes the handlers registered from now on.
	/// </summary>
	private void Awake()
	{
		m_Instance = this;
	}

	private void OnDestroy()
	{
		if (m_Instance == this)
		{
			m_Instance = null;
		}
	}

	private void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			TouchEvent evt = new TouchEvent(touch.fingerId, touch.position);
			switch (touch.phase)
			{
				case TouchPhase.Began:
					DispatchBegan(evt);
					break;
				case TouchPhase.Moved:
					DispatchMoved(evt);
					break;
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					DispatchEnded(evt);
					break;
			}
		}
	}

	/// <summary>
	/// The handlers, highest priority first, in registration order within a priority.
	/// </summary>
	private List<TouchHandler> SortedHandlers()
	{
		List<TouchHandler> handlers = new List<TouchHandler>();
		foreach (TouchHandler.Priority priority in System.Enum.GetValues(typeof(TouchHandler.Priority)))
		{
			handlers.AddRange(m_Handlers.FindAll(handler => handler.m_Priority == priority));
		}
		return handlers;
	}

	private void DispatchBegan(TouchEvent evt)
	{
		foreach (TouchHandler handler in SortedHandlers())
		{
			if (!handler.IsActive)
			{
				continue;
			}
			if (!handler.m_HandleMultipleTouch && handler.m_claimedTouches.Count > 0)
			{
				continue;
			}
			if (!handler.m_IsFullScreen && !handler.Contains(evt.position))
			{
				continue;
			}
			if (handler.m_Touchable.OnTouchBegan(evt))
			{
				if (handler.m_CancelPreviousTouches)
				{
					handler.m_claimedTouches.Clear();
				}
				handler.m_claimedTouches.Add(evt.fingerId);
				if (handler.m_swallowsTouches)
				{
					return;
				}
			}
		}
	}

	private void DispatchMoved(TouchEvent evt)
	{
		foreach (TouchHandler handler in SortedHandlers())
		{
			if (handler.IsActive && handler.m_claimedTouches.Contains(evt.fingerId))
			{
				handler.m_Touchable.OnTouchMoved(evt);
			}
		}
	}

	private void DispatchEnded(TouchEvent evt)
	{
		foreach (TouchHandler handler in SortedHandlers())
		{
			if (handler.m_claimedTouches.Remove(evt.fingerId) && handler.IsActive)
			{
				handler.m_Touchable.OnTouchEnded(evt);
			}
		}
	}
}
