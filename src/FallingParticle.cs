/*
 * Moves an object each unpaused frame along a wobbling path. Horizontal speed follows a cosine,
 * and vertical speed follows a sine at double frequency minus m_DropRate. Each is scaled by a
 * fresh random factor between the min and max velocities, and the random phase from Start keeps
 * copies out of step.
 */
using UnityEngine;

public class FallingParticle : MonoBehaviour 
{
	private const float LOW_PASS_KERNEL_WIDTH_SECONDS = 0.4f;

	public Vector2 m_MinVelocity;
	public Vector2 m_MaxVelocity;
	public float 	m_DropRate;
	public float 	m_Speed;

	private float m_StartTime;
	
	private void Start()
	{
		m_StartTime = UnityEngine.Random.Range(0f, 2f * Mathf.PI);
	}
	
	private void Update() 
	{
        if (PauseManager.Instance.IsPaused == true)
        {
            return;
        }

		float currentTime = Time.time - m_StartTime;

		Vector3 velocity = Vector3.zero;
		velocity.y = UnityEngine.Random.Range(m_MinVelocity.y, m_MaxVelocity.y)* (Mathf.Sin(currentTime * m_Speed * 2) - m_DropRate);
		velocity.x = UnityEngine.Random.Range(m_MinVelocity.x, m_MaxVelocity.x) * Mathf.Cos(currentTime * m_Speed);

		float minFlightSpeed = m_MinVelocity.magnitude * 0.5f;

		if (Mathf.Abs(velocity.magnitude) > minFlightSpeed)
		{
			Vector3 newRotation = new Vector3(-velocity.normalized.y, velocity.normalized.x, 0);

			if (velocity.x < 0)
				newRotation = new Vector3(velocity.normalized.y, -velocity.normalized.x, 0);
			
			// Lerping by deltaTime over 0.4 s smooths the turn; at 60 fps each frame moves about
			// 4% toward the new up direction.
			gameObject.transform.up = Vector3.Lerp(gameObject.transform.up, newRotation, Time.deltaTime / LOW_PASS_KERNEL_WIDTH_SECONDS);
		}

		gameObject.transform.position += velocity * Time.deltaTime;
	}
}
