using UnityEngine;

/// <summary>
/// The motion of one body that PhysicsController moves: its velocity in game metres per second,
/// and the move of the last update in game metres and in world units.
/// </summary>
public class PhysicUpdateData
{
	public Vector3 velocity = Vector3.zero;

	/// <summary>
	/// The move of the last update in game metres.
	/// </summary>
	public Vector3 deltaPosition = Vector3.zero;

	/// <summary>
	/// The move of the last update in world units, to add to a world position.
	/// </summary>
	public Vector3 deltaPositionInWorldUnits = Vector3.zero;

	/// <summary>
	/// Stops the body: no velocity, no move.
	/// </summary>
	public void Reset()
	{
		velocity = Vector3.zero;
		deltaPosition = Vector3.zero;
		deltaPositionInWorldUnits = Vector3.zero;
	}
}
