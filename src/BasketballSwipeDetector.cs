using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class that handles the swipe input for the Basketball activity
/// </summary>
public class BasketballSwipeDetector : SubjectObserver, ITouchable 
{
	// Event IDs sent to observers
	public enum eBallEvent
	{
		/// <summary>
		/// Sent from CheckForScore whenever the latest contact is the net.
		/// </summary>
		BASKET_MADE,						// Fires swish or score animation
		BASKET_MISS							// Play fired sound
	}
	
	#region Constants
	/// <summary>
	/// World units added to target height per unit of imperfection; a negative factor lowers the
	/// aim.
	/// </summary>
	private const float IMPERFECT_SWIPE_HEIGHT_PENALTY = 300.0f;
	private const float MAX_IMPERFECT_SWIPE_FACTOR = 0.06f;
	private const float TRAJECTORY_ARC_HEIGHT = 0.6f;
	private const float ARRIVAL_EASE_DISTANCE = 50.0f;
	private const float MAX_FORCE_PER_SKILL_LEVEL = 0.013f;
	private const float MAX_X_VELOCITY_SCALE = 5.0f;
	private const float BACKSPIN_ANGULAR_VELOCITY = 15.0f;
	private const float TARGET_STRENGTH_FACTOR = -100.0f;
	private const float AIRTIME_CORRECTION_THRESHOLD = 0.1f;
	private const float DESTROY_DEPTH_THRESHOLD = 100.0f;
	private const int POINTS_HIT_HOOP = 1;
	private const int POINTS_REGULAR_BASKET = 2;
	private const int POINTS_SWISH = 4;
	private const int MAX_WALL_MULTIPLIER = 3;
	private const int MONEY_BALL_MULTIPLIER = 3;
	#endregion
	
	/// <summary>
	/// Swipe lengths, in world units, from 100 to 300 count as perfect and leave the aim unchanged.
	/// </summary>
	private readonly RangeAttribute PERFECT_SWIPE_WINDOW = new RangeAttribute(100, 300); 
	
	/// <summary>
	/// At 1 the steering force is zero; each level above 1 adds 0.013 to the force.
	/// </summary>
	public float m_DexteritySkillLevel = 1.0f;
	
	[SerializeField]
	private Texture2D m_MoneyBallRampTexture;
	[SerializeField]
	private Texture2D m_MoneyBallBallTexture;
	
	private TouchableComponent m_TouchableComponent;
	private Vector3 m_TouchStartPosition;
	
	private bool m_Enabled;
	private float m_StartDepth;
	
	private bool m_IsMoneyBall;
	
	/// <summary>
	/// Wall multiplier, kept between 1 and MAX_WALL_MULTIPLIER by AddMultiplier.
	/// </summary>
	private int m_ScoreMultiplier = 1;
	
	public Camera m_OrthographicCam;
	public Transform m_Target;
	
	private BasketballContext m_BasketballContext;
	
	private List<BasketballColliderBase.eColliderType> m_CollisionHistory = new List<BasketballColliderBase.eColliderType>();

	private bool m_HasPlayedWallBounceAnimation;
	
	private bool m_HasHitWall;

	private float m_TargetStrength;
	
	public bool Enabled { set { m_Enabled = value; } }
	
	public bool HasPlayedWallBounceAnimation { 
		get{
			return m_HasPlayedWallBounceAnimation;
		}
		set{
			m_HasPlayedWallBounceAnimation = value;
		}
	}
	
	public bool HasHitWall { 
		get{
			return m_HasHitWall;
		}
		set{
			m_HasHitWall = value;
		}
	}
	
	public int Multiplier
	{
		get
		{
			if (m_IsMoneyBall)
			{
				// Money ball adds 2 on top of the wall multiplier, e.g. wall 3 gives 5.
				return m_ScoreMultiplier + MONEY_BALL_MULTIPLIER - 1;
			}
			return m_ScoreMultiplier;
		}
	}

	/// <summary>
	/// Basketball context
	/// </summary>
	public BasketballContext BasketballContext
	{
		set
		{
			m_BasketballContext = value;
		}
	}
	
	/// <summary>
	/// Determines whether this instance is money ball.
	/// </summary>
	/// <returns><c>true</c> if this instance is money ball; otherwise, <c>false</c>.</returns>
	public bool IsMoneyBall {
		get{
			return m_IsMoneyBall;
		}
	}
	
	/// <summary>
	/// Start callback
	/// </summary>
	protected override void Start()
	{
		base.Start();
		
		RegisterTouchComponent();
		if (null == m_OrthographicCam)
		{
			m_OrthographicCam = CameraManager.Instance.MainCamera;
		}
		
		m_StartDepth = gameObject.transform.localPosition.z;
	}
	
	/// <summary>
	/// OnDestroy callback
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		UnregisterTouchComponent();
	}
	
	/// <summary>
	/// Set the ball as a money ball
	/// </summary>
	public void SetAsMoneyBall()
	{
		m_IsMoneyBall = true;
		gameObject.renderer.material.SetTexture("_RampTex", m_MoneyBallRampTexture);
		gameObject.renderer.material.SetTexture("_MainTex", m_MoneyBallBallTexture);
	}
	
	/// <summary>
	/// Add a multiplier to the row
	/// </summary>
	/// <param name="multiplier">Multiplier as a integer</param>
	public void AddMultiplier(int multiplier)
	{
		// Example: at 2, adding 5 clamps to 3; adding -4 clamps to 1.
		m_ScoreMultiplier = Mathf.Clamp(m_ScoreMultiplier + multiplier, 1, MAX_WALL_MULTIPLIER);
	}
	
	/// <summary>
	/// Update the collision detected
	/// </summary>
	/// <param name="colliderType">Collider type found as a BasketballColliderBase.eColliderType</param>
	public void UpdateCollision(BasketballColliderBase.eColliderType colliderType)
	{
		// Newest collision goes first, so index 0 is always the latest contact and index 1 the one
		// before.
		m_CollisionHistory.Insert(0, colliderType);
		CheckForScore();
		
		PlayVO();
	}
	
	/// <summary>
	/// OnTouchBegan callback
	/// </summary>
	/// <param name="evt">Pre-filled Event information</param>
	public bool OnTouchBegan(TouchEvent evt){
		// While disabled, observers get false so they can tell a refused touch from a throw.
		if (!m_Enabled){
			NotifyObservers(false);
			return false;
		}
		m_TouchStartPosition = m_OrthographicCam.ScreenToWorldPoint(evt.position);
		return true;
	}
	
	/// <summary>
	/// OnTouchMoved callback
	/// </summary>
	/// <param name="evt">Pre-filled Event information</param>
	public void OnTouchMoved(TouchEvent evt){
	}
	
	/// <summary>
	/// OnTouchEnded callback
	/// </summary>
	/// <param name="evt">Pre-filled Event information</param>
	public void OnTouchEnded(TouchEvent evt){
		
		if (!m_Enabled){
			return;
		}
		
		// Calculate the swipe vector
		Vector3 TouchEndPosition = 
			m_OrthographicCam.ScreenToWorldPoint(evt.position);
		Vector3 DirectionSwipe = TouchEndPosition - m_TouchStartPosition;
		
		float ImperfectionFactor = 0.0f;
		// Short swipe gives a negative factor, e.g. length 50 gives (50-100)/200 = -0.25, lowering
		// the target by 75 units.
		if (DirectionSwipe.magnitude < PERFECT_SWIPE_WINDOW.min) {
			ImperfectionFactor = ( DirectionSwipe.magnitude - PERFECT_SWIPE_WINDOW.min ) / 
				( PERFECT_SWIPE_WINDOW.max - PERFECT_SWIPE_WINDOW.min );
		}
		else if (DirectionSwipe.magnitude > PERFECT_SWIPE_WINDOW.max) {
			// Long swipe is capped at 0.06, e.g. length 500 gives min(1.0, 0.06) = 0.06, raising
			// the target by 18 units.
			ImperfectionFactor = Mathf.Min(( DirectionSwipe.magnitude - PERFECT_SWIPE_WINDOW.max ) / 
				( PERFECT_SWIPE_WINDOW.max - PERFECT_SWIPE_WINDOW.min ), MAX_IMPERFECT_SWIPE_FACTOR);
		}
		
		// Position of Target in 3D world
		Vector3 targetPosition = m_Target.position;
		// Target z is moved into x and zeroed so the jump solver works in a 2D plane; startPos is
		// built the same way.
		targetPosition.x = targetPosition.z; // Minigolf hack
		targetPosition.y += ImperfectionFactor * IMPERFECT_SWIPE_HEIGHT_PENALTY;
		targetPosition.z = 0.0f;
		
		// Reconstruct Launch Position
		Vector3 startPos = new Vector3(transform.position.z, transform.position.y, 0.0f);
		
		// Calculation fit for the physics library, which is using real world values, 8 ft 4 inch hoop
		// http://en.wikipedia.org/wiki/Backboard -> 4ft from floor to hoop
		Vector3 velocity = PhysicsController.GetVelocityForJump(startPos, TRAJECTORY_ARC_HEIGHT, targetPosition);
		// The solved velocity is scaled to world units and its x copied back into z to return from the 2D
		// plane to depth.
		velocity *= PhysicsController.WORLD_UNITS_PER_METER;
		velocity.z = velocity.x;
		
		// Calculate X based off ratio
		if (DirectionSwipe.y == 0)
		{
			// A purely sideways swipe gives no lateral velocity and avoids dividing by zero.
			velocity.x = 0;
		}
		else
		{
			// Lateral speed follows the swipe slope, capped at 5 times vertical, e.g. dx 30, dy 60
			// gives x = 0.5 * y.
			float ratio = Mathf.Clamp(DirectionSwipe.x / DirectionSwipe.y, -MAX_X_VELOCITY_SCALE, MAX_X_VELOCITY_SCALE);
			velocity.x = velocity.y * ratio;
		}
		
		// Order matters: physics and collisions must be on before velocity is set, or the velocity
		// is ignored or the ball passes through the hoop.
		gameObject.rigidbody.isKinematic = false;
		gameObject.rigidbody.drag = 0.0f; // turn off damping before we send it on its way
		gameObject.layer = LayerMask.NameToLayer("Basketball"); // Activate the collisions
		gameObject.rigidbody.velocity = velocity;
		gameObject.rigidbody.maxAngularVelocity = BACKSPIN_ANGULAR_VELOCITY;
		// Negative x spin is backspin, capped by maxAngularVelocity set just above.
		gameObject.rigidbody.angularVelocity = new Vector3(-BACKSPIN_ANGULAR_VELOCITY, 0.0f, 0.0f);
		NotifyObservers(true);
	}
	
	/// <summary>
	/// FixedUpdate callback
	/// </summary>
	private void FixedUpdate()
	{
        // While paused, neither steering nor the depth cleanup runs.
        if (PauseManager.Instance.IsPaused == true)
        {
            return;
        }

		ApplyCorrection();
		
		// The ball destroys itself once it has travelled 100 units deeper than where it started.
		if ( gameObject.transform.localPosition.z < (m_StartDepth - DESTROY_DEPTH_THRESHOLD) )
		{
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Apply correction to the ball to get it through the hoop
	/// </summary>
	private void ApplyCorrection()
	{
		if ( false == gameObject.rigidbody.isKinematic )
		{
			// Steering happens only while the ball is above the target or still rising.
			if ( transform.position.y > m_Target.position.y || gameObject.rigidbody.velocity.y > 0 )
			{
				// we are in the air, and we are potentially on track
				
				// calculate how long will we be in the air?
				float timeInAir = PhysicsController.AirTime(
					PhysicsController.ToMivilinMeter(transform.position.y),
					PhysicsController.ToMivilinMeter(gameObject.rigidbody.velocity.y),
					PhysicsController.ToMivilinMeter(m_Target.position.y));
				
				if (timeInAir <= AIRTIME_CORRECTION_THRESHOLD)
				{
					// don't do any course correction if we're about to hit the hoop
					return;
				}
				
				// We are in flight, time to steer
				float FORCE = ( m_DexteritySkillLevel - 1 )
					* MAX_FORCE_PER_SKILL_LEVEL;
				
				// Pretend the ball is a rigid body leaving from it's current x position
				// with fixed velocity in x-dir and acceleration -g in y-dir and θ = 0 in z-dir
				Vector3 velocity = gameObject.rigidbody.velocity;
				velocity.y = 0;
				Vector3 delta = m_Target.position - transform.position;
				delta.y = 0;
				
				// Ballistics, what's the velocity at which we need to travel to the target at its known height?
				Vector3 destVelocity = delta / timeInAir;
				
				// When current and needed x directions differ, steering is skipped if the
				// on-target speed has dropped by more than 100 times FORCE since last check, to
				// avoid overshoot.
				if (Mathf.Sign(rigidbody.velocity.x) != Mathf.Sign(destVelocity.x))
				{
					float oldStrength = m_TargetStrength;
					
					// if sign(destVelocity.x) != sign(rigidbody.velocity.x) 
					// then don't correct by such a large margin as it probably means we will overshoot
					// Component of velocity in direction of target
					m_TargetStrength = Vector3.Dot(velocity, destVelocity.normalized);
					
					if ((m_TargetStrength - oldStrength) < (TARGET_STRENGTH_FACTOR * FORCE))
					{
						return;
					}
				}
				
				// Increase gravity, or correction should we say, once we get close
				Vector3 correction = destVelocity - gameObject.rigidbody.velocity;
				correction.y = 0;
				// Within 50 units the correction fades in proportion, e.g. 25 units away gives
				// half strength.
				if (delta.magnitude < ARRIVAL_EASE_DISTANCE)
				{
					correction *= (delta.magnitude / ARRIVAL_EASE_DISTANCE);
				}
				
				// Apply acceleration in the direction of the delta, 
				// which is where we want to apply correction in
				gameObject.rigidbody.velocity = gameObject.rigidbody.velocity + ( correction * FORCE );
			}
		}
	}
		
	/// <summary>
	/// Registers the touch component.
	/// </summary>
	private void RegisterTouchComponent()
	{
		m_TouchableComponent = new TouchableComponent(this, true);
		m_TouchableComponent.RegisterTouchComponent(TouchHandler.Priority.Medium);
		// block other touches because this takes precedence
		m_TouchableComponent.getTouchHandler().m_swallowsTouches = true;
		m_TouchableComponent.getTouchHandler().m_HandleMultipleTouch = true;
	}
	
	/// <summary>
	/// Unregisters the touch component.
	/// </summary>
	private void UnregisterTouchComponent()
	{
		if (null != m_TouchableComponent)
		{
			m_TouchableComponent.UnregisterTouchComponent();
			m_TouchableComponent = null;
		}
	}
	
	/// <summary>
	/// Plays the  voiceover.
	/// </summary>
	private void PlayVO()
	{
		// No voiceover once the outro is pending or running.
		if (m_BasketballContext.WaitingToOutro == false && m_BasketballContext.CurrentState.StateId != eBasketballStateId.OUTRO_STATE)
		{
			// A single contact that is the net means it went straight in.
			if (m_CollisionHistory.Count == 1)
			{
				// perfect shot
				if (m_CollisionHistory[0] == BasketballColliderBase.eColliderType.NET)
				{
					if (m_BasketballContext.m_PlayVOs == true)
					{
						GenericFunctions.PlayNonRepeatableRandomVO(m_BasketballContext.m_PerfectVOs);
						
						// Disable perfect vos for a few turns
						m_BasketballContext.DisableVOsForLimitedDuration();
					}
				}
			}
			else if (m_CollisionHistory.Count > 1 && 
				m_CollisionHistory[0] == BasketballColliderBase.eColliderType.NET && 
				m_CollisionHistory[1] == BasketballColliderBase.eColliderType.SIDE_WALL)
			{
				if (m_BasketballContext.m_PlayVOs == true)
				{
					GenericFunctions.PlayNonRepeatableRandomVO(m_BasketballContext.m_WallBounceVOs);
					
					// Disable perfect vos for a few turns
					m_BasketballContext.DisableVOsForLimitedDuration();
				}
			}
		}
	}
	
	/// <summary>
	/// Checks for score.
	/// </summary>
	private void CheckForScore()
	{
		float points = 0;
		// Net with nothing before, or only a side wall just before, scores a swish of 4; any other
		// earlier contact gives 2.
		if (m_CollisionHistory[0] == BasketballColliderBase.eColliderType.NET)
		{
			// Score a basket
			if (m_CollisionHistory.Count == 1 || m_CollisionHistory[1] == BasketballColliderBase.eColliderType.SIDE_WALL)
			{
				// Scored a basket without touching the rim
				points = POINTS_SWISH;
			}
			else
			{
				points = POINTS_REGULAR_BASKET;
			}
			
			NotifyObservers(eBallEvent.BASKET_MADE);
		}
		else if (m_CollisionHistory[0] == BasketballColliderBase.eColliderType.HOOP)
		{
			// Bonus hoop hit
			if (m_CollisionHistory.LastIndexOf(BasketballColliderBase.eColliderType.HOOP) == 0)
			{
				points = POINTS_HIT_HOOP;
			}
		}
		// Test to see if we missed
		else if (m_CollisionHistory[0] == BasketballColliderBase.eColliderType.NONE && 
			m_CollisionHistory.LastIndexOf(BasketballColliderBase.eColliderType.FLOOR) == 0 && 
			!m_CollisionHistory.Contains(BasketballColliderBase.eColliderType.NET))
		{
			NotifyObservers(eBallEvent.BASKET_MISS);
		}
		
		// Did we get points, then notify the state
		if (points > 0)
		{
			NotifyObservers(points);
		}
	}
}
