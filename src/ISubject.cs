/// <summary>
/// Something observers can follow: it notifies each registered observer through OnNotify.
/// </summary>
public interface ISubject
{
	void RegisterObserver(Observer observer);
	void UnregisterObserver(Observer observer);
	void NotifyObservers(object args);
}
