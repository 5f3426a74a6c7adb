using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen of the game, loaded, stacked and closed by the FlowManager. It is told when it loads,
/// when a view opens on top of it (focus lost) and when that view closes (focus gained).
/// </summary>
public class View : Observer
{
	/// <summary>
	/// Where the view is in its life: opening until its opening sequence ends, then opened.
	/// </summary>
	public enum eStateId
	{
		OPENING,
		OPENED
	}

	/// <summary>
	/// The view's state; the FlowManager is busy while the top view is opening.
	/// </summary>
	public eStateId m_StateId;

	/// <summary>
	/// The parameters the view was loaded with; "FROM" names the view that closed on top of it.
	/// </summary>
	protected Dictionary<string, object> m_Parameters;

	/// <summary>
	/// Called once the view is created: keeps the parameters and hands them to its view components.
	/// </summary>
	public virtual void OnViewLoaded(Dictionary<string, object> parameters)
	{
		m_Parameters = parameters;
		foreach (ViewComponent component in GetComponentsInChildren<ViewComponent>())
		{
			component.OnViewLoaded(parameters);
		}
	}

	/// <summary>
	/// Offered every action while this view is on top; true when the view has handled it itself, so
	/// the flow table is not used. The base handles nothing.
	/// </summary>
	public virtual bool OnTriggerAction(string action, Dictionary<string, object> parameters)
	{
		return false;
	}

	/// <summary>
	/// Called when the view on top of this one has closed.
	/// </summary>
	protected virtual void OnFocusGain()
	{
	}

	/// <summary>
	/// Called when a view opens on top of this one.
	/// </summary>
	protected virtual void OnFocusLost()
	{
	}

	/// <summary>
	/// Called before the view is destroyed by a close or a load.
	/// </summary>
	protected virtual void OnViewClosed()
	{
	}

	/// <summary>
	/// Runs after loading; the view is opened when it ends. Overrides may delay the base call.
	/// </summary>
	protected virtual void StartOpeningSequence()
	{
		m_StateId = eStateId.OPENED;
	}

	/// <summary>
	/// The FlowManager's part: loads the view with its parameters and starts its opening.
	/// </summary>
	internal void Open(Dictionary<string, object> parameters)
	{
		m_StateId = eStateId.OPENING;
		OnViewLoaded(parameters);
		StartOpeningSequence();
	}

	/// <summary>
	/// The FlowManager's part: gives focus back, adding the closing action's parameters and FROM.
	/// </summary>
	internal void GainFocus(string from, Dictionary<string, object> parameters)
	{
		if (m_Parameters == null)
		{
			m_Parameters = new Dictionary<string, object>();
		}
		if (parameters != null)
		{
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				m_Parameters[parameter.Key] = parameter.Value;
			}
		}
		m_Parameters["FROM"] = from;
		OnFocusGain();
	}

	/// <summary>
	/// The FlowManager's part: a view opens on top of this one.
	/// </summary>
	internal void LoseFocus()
	{
		OnFocusLost();
	}

	/// <summary>
	/// The FlowManager's part: closes the view and destroys its object.
	/// </summary>
	internal void Close()
	{
		OnViewClosed();
		Destroy(gameObject);
	}
}
