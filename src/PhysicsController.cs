using UnityEngine;

/// <summary>
/// Ballistics in game metres under the earth's gravity. A world unit is 1/100 of a game metre:
/// positions passed in are world positions, velocities are in game metres per second.
/// </summary>
public class PhysicsController
{
	/// <summary>
	/// Downward acceleration in game metres per second squared.
	/// </summary>
	private const float GRAVITY = 9.81f;

	/// <summary>
	/// World units in a game metre.
	/// </summary>
	public const float WORLD_UNITS_PER_METER = 100f;

	/// <summary>
	/// A world length in game metres.
	/// </summary>
	public static float ToMivilinMeter(float worldUnits)
	{
		return worldUnits / WORLD_UNITS_PER_METER;
	}

	/// <summary>
	/// Moves the body by one frame (Time.deltaTime) under the force (an acceleration in game
	/// metres per second squared) and gravity when asked, filling its moves and its new velocity.
	/// </summary>
	public static void UpdatePhysicData(PhysicUpdateData data, bool useGravity, Vector3 force)
	{
		float deltaTime = Time.deltaTime;
		Vector3 acceleration = force;
		if (useGravity)
		{
			acceleration.y -= GRAVITY;
		}

		data.deltaPosition = data.velocity * deltaTime + acceleration * (0.5f * deltaTime * deltaTime);
		data.deltaPositionInWorldUnits = data.deltaPosition * WORLD_UNITS_PER_METER;
		data.velocity += acceleration * deltaTime;
	}

	/// <summary>
	/// The upward speed that rises the height (game metres) before falling back.
	/// </summary>
	public static float GetVelocityForHeight(float height)
	{
		return Mathf.Sqrt(2f * GRAVITY * height);
	}

	/// <summary>
	/// The velocity that carries a body from start to target (world positions) in a jump whose
	/// top is height game metres above the higher of the two.
	/// </summary>
	public static Vector3 GetVelocityForJump(Vector3 start, float height, Vector3 target)
	{
		Vector3 startInMeter = start / WORLD_UNITS_PER_METER;
		Vector3 targetInMeter = target / WORLD_UNITS_PER_METER;
		float top = Mathf.Max(startInMeter.y, targetInMeter.y) + height;

		float upwardVelocity = GetVelocityForHeight(top - startInMeter.y);
		float airTime = upwardVelocity / GRAVITY + Mathf.Sqrt(2f * (top - targetInMeter.y) / GRAVITY);

		Vector3 velocity = (targetInMeter - startInMeter) / airTime;
		velocity.y = upwardVelocity;
		return velocity;
	}

	/// <summary>
	/// The velocity that carries a body from start to target (world positions) in airTime
	/// seconds.
	/// </summary>
	public static Vector3 GetVelocityForAirtime(Vector3 start, Vector3 target, float airTime)
	{
		Vector3 velocity = (target - start) / WORLD_UNITS_PER_METER / airTime;
		velocity.y += 0.5f * GRAVITY * airTime;
		return velocity;
	}

	/// <summary>
	/// The velocity that carries an arrow from start to target (world positions) on an arc
	/// flown at the horizontal speed (game metres per second).
	/// </summary>
	public static Vector3 GetArrowVelocity(Vector3 start, Vector3 target, float speed)
	{
		float distance = Mathf.Abs(target.x - start.x) / WORLD_UNITS_PER_METER;
		return GetVelocityForAirtime(start, target, distance / speed);
	}

	/// <summary>
	/// Seconds until a body at height y (game metres) moving up at velocity falls to height
	/// target; 0 when it never gets there.
	/// </summary>
	public static float AirTime(float y, float velocity, float target)
	{
		float discriminant = velocity * velocity + 2f * GRAVITY * (y - target);
		if (discriminant < 0f)
		{
			return 0f;
		}
		return (velocity + Mathf.Sqrt(discriminant)) / GRAVITY;
	}
}
