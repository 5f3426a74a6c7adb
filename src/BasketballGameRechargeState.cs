/*
 * Readies the next shot between throws. The front ball of the rack is tweened to the shooting
 * spot, a fresh ball is spawned at the back of the rack, and the hand's pickup animation starts
 * once an optional delay has passed. The state finishes when the recharge timer ends, and both
 * timers advance only through UpdateState. Each spawn moves the money ball counter on, and the
 * spawned ball becomes a money ball when the counter reaches MONEY_BALL_FREQUENCY.
 */
using UnityEngine;
using System.Collections;

public class BasketballGameRechargeState : BasketballState
{
	/// <summary>
	/// Both timers are built with zero length; the real duration is passed to Start each time.
	/// </summary>
	Timer m_RechargeTimer = new Timer(0.0f);
	Timer m_DelayTimer = new Timer(0.0f);

	[SerializeField] GameObject m_BallPrefab = null;
	Vector3 READY_TO_SHOOT_ROTATION = new Vector3(40.0f, 110.0f, 0.0f);
	
	protected override void Start()
	{
		base.Start();
		m_RechargeTimer.IsHandlingPauseManager = true;
		m_DelayTimer.IsHandlingPauseManager = true;
	}
	
	//---------------------------------
	public override void OnBegin()
	{
		base.OnBegin();
		MoveFrontBall();
		
		// Un-pause the balls we have.
		foreach(BasketballSwipeDetector ball in m_BasketballContext.m_RackOfBalls)
		{
			ball.gameObject.rigidbody.isKinematic = false;
		}
		
		// MoveFrontBall has already removed index 0, so adding one ball at the end keeps the rack
		// size unchanged.
		SpawnNewBall();
		
		// Delay recharge if we're faster than normal - not very visible otherwise.
		float delayTime = m_BasketballContext.m_RechargeSpeed - m_BasketballContext.m_MinRechargeSpeed;
		// Worked example: with a recharge speed of 1.5 and a minimum of 1.0, Recharge waits 0.5 s;
		// when the speeds are equal, it runs at once.
		if(delayTime > 0)
		{
			m_DelayTimer.m_OnDone = delegate()
			{
				Recharge();
				// Clearing the callback stops a later finish of the delay timer from calling
				// Recharge a second time.
				m_DelayTimer.m_OnDone = null;
			};
			m_DelayTimer.Start(delayTime);
		}
		else
		{
			Recharge();
		}
	}

	//---------------------------------
	public override void OnEnd()
	{
		base.OnEnd();
	}
	
	//---------------------------------
	public override void UpdateState()
	{
		base.UpdateState();
		
		m_RechargeTimer.Update();
		m_DelayTimer.Update();
	}

	//---------------------------------
	public override string GetNextStateId()
	{
		return eBasketballStateId.INPUT_STATE;
	}
	
	//---------------------------------
	/// <summary>
	/// Moves the front ball.
	/// </summary>
	private void MoveFrontBall()
	{
		// The front ball becomes the current ball and is made kinematic, so the tween moves it
		// without the physics pulling against it.
		m_BasketballContext.m_CurrentBall = m_BasketballContext.m_RackOfBalls[0];
		
		// Start moving front ball.
		m_BasketballContext.m_CurrentBall.rigidbody.isKinematic = true;
		
		Color ballColor = m_BasketballContext.m_CurrentBall.renderer.material.color;
		// The 0.3 alpha marks the ball as not yet shootable; the input state sets it back to 1.0
		// on entry.
		ballColor.a = 0.3f;
		m_BasketballContext.m_CurrentBall.renderer.material.color = ballColor;
		
		Hashtable hashTable = new Hashtable();

		hashTable.Add("position", m_BasketballContext.m_ReadyToShootLocation.position);
		// The tween length equals the recharge speed, the same value the context gives the hand as
		// its pickup duration.
		hashTable.Add("time", m_BasketballContext.m_RechargeSpeed);
		hashTable.Add("easetype", iTween.EaseType.easeInQuad);
		iTween.MoveTo(m_BasketballContext.m_CurrentBall.gameObject, hashTable);
		
		// The same table is reused, so the position key is dropped and RotateTo gets only the
		// rotation, time and easing.
		hashTable.Remove("position");
		hashTable.Add("rotation", READY_TO_SHOOT_ROTATION);
		iTween.RotateTo(m_BasketballContext.m_CurrentBall.gameObject, hashTable);
		
		// Remove the ball from the rack a little bit later than it has been moved,
		// because BasketballContext's notification relies on our rack.
		m_BasketballContext.m_RackOfBalls.RemoveAt(0);
	}
	
	//---------------------------------
	/// <summary>
	/// Spawns a new ball, moves it.
	/// </summary>
	private void SpawnNewBall()
	{
		// The new ball stays disabled until it becomes the current ball. It gets the same target,
		// dexterity, context and observer wiring that the starting balls get.
		GameObject newBall = Instantiate(m_BallPrefab) as GameObject;
		BasketballSwipeDetector ballSwipeDetector = newBall.GetComponent<BasketballSwipeDetector>();
		ballSwipeDetector.Enabled = false;
		ballSwipeDetector.m_Target = m_BasketballContext.m_Target;
		ballSwipeDetector.m_DexteritySkillLevel = m_BasketballContext.m_MivilinDexteritySkill;
		ballSwipeDetector.BasketballContext = m_BasketballContext;
                     
		m_BasketballContext.m_RackOfBalls.Add(ballSwipeDetector);
		ballSwipeDetector.RegisterObserver(m_BasketballContext);
		
		// Reparenting changes localScale, so the prefab's scale is saved here and restored
		// relative to the new parent.
		Vector3 localScale = newBall.transform.localScale;
		newBall.transform.parent = m_BasketballContext.m_3DParent.transform;
		newBall.transform.localScale = localScale;
		
		newBall.transform.position = m_BasketballContext.m_StartSpawnLocation.position;
		
		Hashtable hashTable = new Hashtable();
		
		hashTable.Add("position", m_BasketballContext.m_FinishSpawnLocation.position);
		hashTable.Add("time", m_BasketballContext.m_RechargeSpeed);
		hashTable.Add("easetype", iTween.EaseType.easeInQuad);
		iTween.MoveTo(newBall, hashTable);
		
		// Rotate to a random point.
		float rotateRange = 1.0f;
		// Each axis gets a random amount between -1 and 1, so the spawned balls don't all arrive
		// at the same angle.
		Vector3 rotateTo = new Vector3(
			Random.Range(-rotateRange, rotateRange),
			Random.Range(-rotateRange, rotateRange),
			Random.Range(-rotateRange, rotateRange));
		
		hashTable.Remove("position");
		hashTable.Add("amount", rotateTo);
		iTween.RotateBy(newBall, hashTable);
		
		m_BasketballContext.m_NumSpawnedBallsForMoneyBall++;
		if(m_BasketballContext.m_NumSpawnedBallsForMoneyBall == BasketballContext.MONEY_BALL_FREQUENCY)
		{
			// The counter is reset before the money ball is set, so the count starts again from
			// the next spawn.
			m_BasketballContext.m_NumSpawnedBallsForMoneyBall = 0;
			ballSwipeDetector.SetAsMoneyBall();
		}
	}
	
	//---------------------------------
	private void Recharge()
	{
		m_BasketballContext.m_Hand.PlayPickupBallAnimation();
		
		// Start a timer to wait for this recharge to be done.
		m_RechargeTimer.Start(m_BasketballContext.m_MinRechargeSpeed);
		// The minimum speed plus any delay adds up to the recharge speed. For example, 0.5 + 1.0 =
		// 1.5, so the state ends about when the ball tweens finish.
		m_RechargeTimer.m_OnDone = delegate()
		{
			m_IsDone = true;
			m_RechargeTimer.m_OnDone = null;
		};
	}
}
