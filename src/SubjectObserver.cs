using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An observer that is a subject too, notifying observers of its own.
/// </summary>
public class SubjectObserver : Observer, ISubject
{
	[SerializeField]
	protected List<Observer> m_Observers = new List<Observer>();

	/// <summary>
	/// Adds an observer once.
	/// </summary>
	public void RegisterObserver(Observer observer)
	{
		if (!m_Observers.Contains(observer))
		{
			m_Observers.Add(observer);
		}
	}

	public void UnregisterObserver(Observer observer)
	{
		m_Observers.Remove(observer);
	}

	/// <summary>
	/// Calls OnNotify on every observer.
	/// </summary>
	public void NotifyObservers(object args)
	{
		foreach (Observer observer in m_Observers.ToArray())
		{
			if (observer != null)
			{
				observer.OnNotify(this, args);
			}
		}
	}
}
