/// <summary>
/// A component that notifies its observers; the scene lists the observers it starts with.
/// It shares the list and calls of SubjectObserver.
/// </summary>
public class Subject : SubjectObserver
{
}
