using UnityEngine;

/// <summary>
/// One touch as the dispatcher hands it to a touchable.
/// </summary>
public class TouchEvent
{
	/// <summary>
	/// The id of the finger, the same from the touch's beginning to its end.
	/// </summary>
	public int fingerId;

	/// <summary>
	/// The touch's screen position, in pixels.
	/// </summary>
	public Vector2 position;

	/// <summary>
	/// A touch of a finger at a screen position.
	/// </summary>
	public TouchEvent(int fingerId, Vector2 position)
	{
		this.fingerId = fingerId;
		this.position = position;
	}
}
