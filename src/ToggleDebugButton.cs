using UnityEngine;

/// <summary>
/// Turns the debug displays on and off when the button it observes is clicked, and tells the
/// OnDebugButtonToggle listeners.
/// </summary>
public class ToggleDebugButton : Observer
{
	/// <summary>
	/// Whether the debug displays are shown.
	/// </summary>
	public static bool m_IsDebugOn = false;

	/// <summary>
	/// Scale of the debug overlays drawn with GUI.
	/// </summary>
	public static Vector3 m_GuiScale = Vector3.one;

	/// <summary>
	/// A click of the observed button toggles debug.
	/// </summary>
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);

		if (subject is UIButton && (int)args == (int)UIButton.eEventId.CLICKED)
		{
			m_IsDebugOn = !m_IsDebugOn;
			GameEvents.Send(GameEvent.OnDebugButtonToggle, this);
		}
	}
}
