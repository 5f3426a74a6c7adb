using UnityEngine;

/// <summary>
/// A component told by its subjects when something happens.
/// </summary>
public class Observer : MonoBehaviour
{
	protected virtual void Start()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	/// <summary>
	/// Called by a subject this observer follows.
	/// </summary>
	public virtual void OnNotify(ISubject subject, object args)
	{
	}
}
