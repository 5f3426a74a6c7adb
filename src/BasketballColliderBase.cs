using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base for court colliders that play a panned bounce sound and report the hit surface to the ball.
/// </summary>
public class BasketballColliderBase : Subject
{
	public const float FORCE_THRESHOLD = 10.0f;

	// What is the physical thing this script's game object represents?
	public enum eColliderType
	{
		NONE = 0, // Shares FLOOR's value: the miss test reads a ball's first floor contact as NONE.
		FLOOR = 0,
		BACK_WALL,
		SIDE_WALL,
		BACK_BOARD,
		HOOP,
		NET,
		POLE,
	}
	
	const float MAX_SFX_PAN = 0.9f;
	/// <summary>
	/// An x position of 100 gives a pan of 0.5; anything beyond 180 either way is held at 0.9.
	/// </summary>
	const float POSITION_TO_PAN_SCALE = 200.0f; // Range of panning output.
	
	public eColliderType m_ColliderType = eColliderType.FLOOR;
	[SerializeField] List<AudioClip> m_BallSounds = null; // Must be a list to comply with AudioManager.PlaySFX.
	
	//---------------------------------------
	// Called When the collider hits the ball.
	protected virtual bool OnCollisionEnter(Collision col)
	{
		// Hit force threshold to deal with players tapping the ball.
		float forwardForceOnBall = Mathf.Abs(Vector3.Dot(transform.forward, col.gameObject.rigidbody.velocity));
		// Only the velocity along this collider's forward axis counts, so glancing or gentle
		// contacts stay silent and unreported.
		if(forwardForceOnBall > FORCE_THRESHOLD)
		{
			// Play a sound when the ball hits the floor.
			if(m_BallSounds != null && m_BallSounds.Count > 0)
			{
				if(null != audio && !AudioManager.Instance.IsSFXMuted)
				{
					// Set the sound on the audio source.
					audio.clip = m_BallSounds[Random.Range(0, m_BallSounds.Count)];
					
					// Swipes to the left play from the left output. Swipes to the right
					// output from the right. Frontal swipes output from center.
					audio.pan = Mathf.Clamp(col.gameObject.transform.position.x / POSITION_TO_PAN_SCALE, -MAX_SFX_PAN, MAX_SFX_PAN);
					
					// Play it at the pan.
					audio.Play();
				}
				else
				{
					// Without a usable local audio source, or while muted, the sound goes through
					// the shared manager without panning.
					AudioManager.Instance.PlaySFX(m_BallSounds);
				}
			}
			
			BasketballSwipeDetector swipeDetector = col.gameObject.GetComponent<BasketballSwipeDetector>();
			if(null != swipeDetector)
			{
				swipeDetector.UpdateCollision(m_ColliderType);
			}
			
			return true;
		}
		return false;
	}
	
	//---------------------------------------
	// Called when the ball passes through the net. Make sure this is a trigger.
	protected virtual bool OnTriggerExit(Collider col)
	{
		// If the ball is below this collider. This mostly allows for detection
		// on the team dent and the swish hoop pole because in these cases,
		// the ball does not physically hit the collider.
		if(col.gameObject.transform.position.y < gameObject.transform.position.y)
		{
			// Play a sound when the ball hits the floor.
			float forwardForceOnBall = Mathf.Abs(Vector3.Dot(transform.up, col.gameObject.rigidbody.velocity));
			// Here the speed is measured along the up axis, since the ball passes down through the
			// trigger.
			if(m_BallSounds != null && m_BallSounds.Count > 0 && forwardForceOnBall > FORCE_THRESHOLD)
			{
				AudioManager.Instance.PlaySFX(m_BallSounds);
			}
			
			BasketballSwipeDetector swipeDetector = col.gameObject.GetComponent<BasketballSwipeDetector>();
			if(null != swipeDetector)
			{
				swipeDetector.UpdateCollision(m_ColliderType);
			}
	
			return true;
		}
		return false;
	}
}
