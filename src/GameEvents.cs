using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Sends game-wide events to their listeners, calling each listener's method named after the event
/// with the sender and the event's arguments.
/// </summary>
public static class GameEvents
{
	private static Dictionary<GameEvent, List<object>> m_Listeners = new Dictionary<GameEvent, List<object>>();

	/// <summary>
	/// Adds a listener of an event once.
	/// </summary>
	public static void Register(GameEvent gameEvent, object listener)
	{
		if (!m_Listeners.ContainsKey(gameEvent))
		{
			m_Listeners.Add(gameEvent, new List<object>());
		}
		if (!m_Listeners[gameEvent].Contains(listener))
		{
			m_Listeners[gameEvent].Add(listener);
		}
	}

	/// <summary>
	/// Removes a listener of an event.
	/// </summary>
	public static void Unregister(GameEvent gameEvent, object listener)
	{
		if (m_Listeners.ContainsKey(gameEvent))
		{
			m_Listeners[gameEvent].Remove(listener);
		}
	}

	/// <summary>
	/// Calls listener.{event}(sender, args) on every listener of the event.
	/// </summary>
	public static void Send(GameEvent gameEvent, object sender, params object[] args)
	{
		if (!m_Listeners.ContainsKey(gameEvent))
		{
			return;
		}
		foreach (object listener in m_Listeners[gameEvent].ToArray())
		{
			MethodInfo method = listener.GetType().GetMethod(gameEvent.ToString(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method.Invoke(listener, new object[] { sender, args });
		}
	}
}
