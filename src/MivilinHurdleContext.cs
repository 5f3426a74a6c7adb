using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The runner: its states, its speeds and boost, its motion along the track (world units, from the start line) and
/// its puppet. It passes the player's jump, slide and boost and the obstacles it hits to its current state.
/// </summary>
public class MivilinHurdleContext : Context
{
	private const float BOOST_DURATION = 2f;

	/// <summary>
	/// The object moved along the track, holding the puppet.
	/// </summary>
	public GameObject m_MivilinContainer;

	/// <summary>
	/// The dressed puppet with the runner's clips.
	/// </summary>
	public GameObject m_MivilinPuppet;

	/// <summary>
	/// The puppet's clip events.
	/// </summary>
	public MivilinHurdlePuppet m_HurdlePuppet;

	/// <summary>
	/// The player's tap rate on the sprint button.
	/// </summary>
	public TapRatio m_TapRatio;

	/// <summary>
	/// Where the runner is on the track, in world units from the start line; y is its height above the ground.
	/// </summary>
	public Vector3 m_MivilinPosition;

	/// <summary>
	/// The speed the tap rate asks for, in game metres per second.
	/// </summary>
	public Vector3 m_TargetVelocity;

	/// <summary>
	/// Sounds of the jump, of the falls and of the slide.
	/// </summary>
	public List<AudioClip> m_RandomJumpSFX;
	public List<AudioClip> m_RandomBodyFallSFX;
	public AudioClip m_SlideSFX;

	[SerializeField]
	private float m_MivilinJumpHeight = 1f;

	private PhysicUpdateData m_PhysicData = new PhysicUpdateData();
	private bool m_IsOnGround = true;

	/// <summary>
	/// The runner's motion, in game metres per second.
	/// </summary>
	public PhysicUpdateData PhysicData
	{
		get { return m_PhysicData; }
	}

	/// <summary>
	/// Speed with the slowest taps, in game metres per second.
	/// </summary>
	public float MivilinMinSpeed { get; set; }

	/// <summary>
	/// Speed with full-rate taps, in game metres per second.
	/// </summary>
	public float MivilinMaxSpeed { get; set; }

	/// <summary>
	/// Speed one boost adds, in game metres per second.
	/// </summary>
	public float MaxBoost { get; set; }

	/// <summary>
	/// Speed the boosts add now; it wears off over two seconds per boost.
	/// </summary>
	public float CurrentBoost { get; set; }

	/// <summary>
	/// The boost now as a share of one boost, 0 to 1.
	/// </summary>
	public float ActiveBoostLevel
	{
		get { return Mathf.Clamp01(CurrentBoost / MaxBoost); }
	}

	/// <summary>
	/// The height of a jump, in game metres.
	/// </summary>
	public float MivilinJumpHeight
	{
		get { return m_MivilinJumpHeight; }
	}

	/// <summary>
	/// Whether the runner is on the ground; a jump takes it off until it lands.
	/// </summary>
	public bool IsOnGround
	{
		get { return m_IsOnGround; }
		set { m_IsOnGround = value; }
	}

	/// <summary>
	/// Set once the runner has passed the finish line.
	/// </summary>
	public bool IsRaceOver { get; set; }

	/// <summary>
	/// The type of the obstacle hit last.
	/// </summary>
	public Hurdle.eHurdleType CurrentHurdleType { get; private set; }

	/// <summary>
	/// Moves the runner by one frame: wears the boost off, moves it by its velocity (falling while off the ground)
	/// and lands it on the ground.
	/// </summary>
	public void UpdatePhysic()
	{
		CurrentBoost = Mathf.Max(0f, CurrentBoost - MaxBoost * Time.deltaTime / BOOST_DURATION);

		PhysicsController.UpdatePhysicData(m_PhysicData, !m_IsOnGround, Vector3.zero);
		m_MivilinPosition += m_PhysicData.deltaPositionInWorldUnits;
		if (m_MivilinPosition.y <= 0f)
		{
			m_MivilinPosition.y = 0f;
			m_PhysicData.velocity.y = 0f;
			m_IsOnGround = true;
		}
		m_MivilinContainer.transform.localPosition = m_MivilinPosition;
	}

	/// <summary>
	/// The player asks for a jump.
	/// </summary>
	public void OnJump()
	{
		(m_CurrentState as MivilinHurdleState).OnJump();
	}

	/// <summary>
	/// The player asks for a slide.
	/// </summary>
	public void OnSlide()
	{
		(m_CurrentState as MivilinHurdleState).OnSlide();
	}

	/// <summary>
	/// The player hit the boost button.
	/// </summary>
	public void OnBoost()
	{
		(m_CurrentState as MivilinHurdleState).OnBoost();
	}

	/// <summary>
	/// The runner touched an obstacle of that type.
	/// </summary>
	public void OnCollision(Hurdle.eHurdleType hurdleType)
	{
		CurrentHurdleType = hurdleType;
		(m_CurrentState as MivilinHurdleState).OnCollision();
	}
}
