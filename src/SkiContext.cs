using UnityEngine;

/// <summary>
/// What the ski states share: the skier's puppet and motion, the ramp, the landing ground, the
/// speed button and the score displays. The puppet's pushes speed the skier up along the ramp.
/// </summary>
public class SkiContext : ActivityContext
{
	private const string PUSH_SPEED_KEY = "PUSH_SPEED";

	/// <summary>
	/// The skier's motion, in game metres per second.
	/// </summary>
	public PhysicUpdateData m_PhysicsData = new PhysicUpdateData();

	public SkiPuppet m_SkiPuppet;

	public RampGenerator m_RampGenerator;

	/// <summary>
	/// The skier lands at the height of this ground.
	/// </summary>
	public Transform m_LandingGround;

	public UIButton m_SpeedButton;

	public ScoreTrophyManager m_ScoreTrophyManager;

	public ScoreLeaderboardManager m_ScoreLeaderboardManager;

	/// <summary>
	/// The speed a full push adds, in game metres per second, from the character's speed.
	/// </summary>
	public float m_PushSpeed;

	/// <summary>
	/// The way down the ramp, from its start to its end.
	/// </summary>
	public Vector3 RampDirection
	{
		get { return (m_RampGenerator.m_EndPoint.position - m_RampGenerator.m_StartPoint.position).normalized; }
	}

	/// <summary>
	/// The distance flown past the ramp's end, in game metres.
	/// </summary>
	public float Distance
	{
		get { return PhysicsController.ToMivilinMeter(m_Mivilin.transform.position.x - m_RampGenerator.m_EndPoint.position.x); }
	}

	public override void BeginLoadingState()
	{
		base.BeginLoadingState();
		SetCurrentState(eSkiStateId.LOADING_STATE);
	}

	/// <summary>
	/// Dresses the skier and stands him still at the ramp's start.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		m_PushSpeed = ActivityAbilities.Instance.GetCurrentAbilityValue(GameEnums.eSkillName.SPEED, PUSH_SPEED_KEY);
		m_Mivilin.SetActive(true);
		m_SkiPuppet.InitializeMivilin();
		m_Mivilin.transform.position = m_RampGenerator.m_StartPoint.position;
		m_PhysicsData.Reset();
	}

	/// <summary>
	/// Moves the skier by one frame of his motion under the force, and gravity when asked.
	/// </summary>
	public void Move(bool useGravity, Vector3 force)
	{
		PhysicsController.UpdatePhysicData(m_PhysicsData, useGravity, force);
		m_Mivilin.transform.position += m_PhysicsData.deltaPositionInWorldUnits;
	}

	/// <summary>
	/// A push of the puppet (its share of a full push) speeds the skier up along the ramp.
	/// </summary>
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);
		if (subject == (ISubject)m_SkiPuppet)
		{
			m_PhysicsData.velocity += RampDirection * (m_PushSpeed * (float)args);
		}
	}
}
