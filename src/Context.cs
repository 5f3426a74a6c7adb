using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A state machine: it holds the states below it (those whose nearest context it is), runs the current one each
/// frame, and moves on when the current one is done (to the next one it names, or to none).
/// </summary>
public class Context : Observer
{
	protected State m_CurrentState;

	private Queue<string> m_PendingStateIds = new Queue<string>();

	public State CurrentState
	{
		get { return m_CurrentState; }
	}

	/// <summary>
	/// Asks for a state; the change happens on this context's next update, once every state has started. States asked
	/// for in one frame are each begun, in order.
	/// </summary>
	public void SetCurrentState(string stateId)
	{
		m_PendingStateIds.Enqueue(stateId);
	}

	/// <summary>
	/// Applies an asked change, updates the current state, and follows GetNextStateId when it is done.
	/// </summary>
	protected virtual void Update()
	{
		while (m_PendingStateIds.Count > 0)
		{
			ChangeState(m_PendingStateIds.Dequeue());
		}
		if (m_CurrentState == null)
		{
			return;
		}
		m_CurrentState.UpdateState();
		if (m_CurrentState != null && m_CurrentState.IsDone && m_PendingStateIds.Count == 0)
		{
			// A done state that names no next one ends: the outros complete their activity in OnEnd.
			ChangeState(m_CurrentState.GetNextStateId());
		}
	}

	/// <summary>
	/// Ends the current state and begins the one of that id, or none for null; the engine's log tells each change.
	/// </summary>
	private void ChangeState(string stateId)
	{
		State next = stateId == null ? null : FindState(stateId);
		if (stateId != null && next == null)
		{
			Debug.LogError(name + " has no state " + stateId);
			return;
		}
		Debug.Log("state: " + GetType().Name + " -> " + (stateId ?? "none"));
		if (m_CurrentState != null)
		{
			m_CurrentState.OnEnd();
		}
		m_CurrentState = next;
		if (next != null)
		{
			next.OnBegin();
		}
	}

	/// <summary>
	/// The state below this context with that id.
	/// </summary>
	public State FindState(string stateId)
	{
		foreach (State state in GetComponentsInChildren<State>(true))
		{
			if (state.StateId == stateId && state.FindContext() == this)
			{
				return state;
			}
		}
		return null;
	}
}
