using UnityEngine;

/// <summary>
/// One state of a context: the nearest Context above it holds it under its StateId.
/// </summary>
public class State : Observer
{
	/// <summary>
	/// The id the context finds this state by; subclasses set it in Awake.
	/// </summary>
	public string StateId;

	protected Context m_CurrentContext;

	/// <summary>
	/// Set by OnBegin, cleared by OnEnd.
	/// </summary>
	protected bool m_IsRunning;

	/// <summary>
	/// Set by the state when it is finished; the context then asks GetNextStateId.
	/// </summary>
	protected bool m_IsDone;

	/// <summary>
	/// Finds the context that holds this state, before the subclasses read it.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		m_CurrentContext = FindContext();
	}

	/// <summary>
	/// The nearest Context on this object or above it.
	/// </summary>
	public Context FindContext()
	{
		for (Transform t = transform; t != null; t = t.parent)
		{
			Context context = t.GetComponent<Context>();
			if (context != null)
			{
				return context;
			}
		}
		return null;
	}

	public bool IsDone
	{
		get { return m_IsDone; }
	}

	public virtual void OnBegin()
	{
		m_IsDone = false;
		m_IsRunning = true;
	}

	public virtual void OnEnd()
	{
		m_IsRunning = false;
	}

	public virtual void UpdateState()
	{
	}

	/// <summary>
	/// The state to go to once done; null stays in this one.
	/// </summary>
	public virtual string GetNextStateId()
	{
		return null;
	}
}
