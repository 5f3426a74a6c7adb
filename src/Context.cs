using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A state machine: it holds the states below it (those whose nearest context it is), runs the current one each
/// frame, and moves on when the current one is done and names a next one.
/// </summary>
public class Context : Observer
{
	protected State m_CurrentState;

	private string m_PendingStateId;

	public State CurrentState
	{
		get { return m_CurrentState; }
	}

	/// <summary>
	/// Asks for a state; the change happens on this context's next update, once every state has started.
	/// </summary>
	public void SetCurrentState(string stateId)
	{
		m_PendingStateId = stateId;
	}

	/// <summary>
	/// Applies an asked change, updates the current state, and follows GetNextStateId when it is done.
	/// </summary>
	protected virtual void Update()
	{
		if (m_PendingStateId != null)
		{
			string id = m_PendingStateId;
			m_PendingStateId = null;
			ChangeState(id);
		}
		if (m_CurrentState == null)
		{
			return;
		}
		m_CurrentState.UpdateState();
		if (m_CurrentState != null && m_CurrentState.IsDone && m_PendingStateId == null)
		{
			string next = m_CurrentState.GetNextStateId();
			if (next != null)
			{
				ChangeState(next);
			}
		}
	}

	private void ChangeState(string stateId)
	{
		State next = FindState(stateId);
		if (next == null)
		{
			Debug.LogError(name + " has no state " + stateId);
			return;
		}
		if (m_CurrentState != null)
		{
			m_CurrentState.OnEnd();
		}
		m_CurrentState = next;
		m_CurrentState.OnBegin();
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
