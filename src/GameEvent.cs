/// <summary>
/// Game-wide events; a listener registered for one has a method of the same name.
/// </summary>
public enum GameEvent
{
	OnDebugButtonToggle,
	OnHandednessChange
}
