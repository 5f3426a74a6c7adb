using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds shared game state for the basketball activity and turns ball and timer notifications into
/// score and effects.
/// </summary>
public class BasketballContext : ActivityContext
{
	const float VO_WAIT_DURATION = 8; // How long to wait to play VOs after a phrase was just played, in seconds.
	
	const float GAME_SESSION_TIME = 30.0f;
	const string RECHARGE_SPEED_KEY = "SPEED";
	
	const int SCORE_FEEDBACK_FONT_SIZE = 60;
	
	public ScoreTrophyManager m_ScoreTrophyManager = null;
	public ScoreLeaderboardManager m_ScoreLeaderboardManager = null;
	
	public const int MONEY_BALL_FREQUENCY = 5;
	
	public BasketballSwipeDetector m_CurrentBall = null;
	public List<BasketballSwipeDetector> m_RackOfBalls = null;
	public Transform m_Target = null;
	
	public BasketballHand m_Hand = null;
	
	public GameObject m_3DParent = null;
	public Transform m_StartSpawnLocation = null;
	public Transform m_FinishSpawnLocation = null;
	public Transform m_ReadyToShootLocation = null;
	
	public int m_NumberBaskets = 0;
	
	// How many baskets the player has made in a row so far.
	public int m_CurrentStreak = 0;
	
	// Used to give a certain number of recharges between each ball made shine
	public int m_NumSpawnedBallsForMoneyBall = 0;
	
	public float m_RechargeSpeed = 0f;
	public float m_MinRechargeSpeed = 0f;
	
	public float m_MivilinDexteritySkill = 0f;
	
	public AudioClip m_TimerExpireSFX;

	// Tutorial info.
	[HideInInspector] public bool m_PlayHintVOs = true;
	
	// Set this to false temporarily to avoid VO interrupt issues when VO phrases
	// happen to straddle state boundaries. This way VOs won't be played when a VO
	// phrase happened just prior to this state.
	[HideInInspector] public bool m_PlayVOs = true;
	/// <summary>
	/// These are rebuilt as copies of the constant lists in Initialize.
	/// </summary>
	[HideInInspector] public List<VOController.sVOInfo> m_PerfectVOs = null;
	[HideInInspector] public List<VOController.sVOInfo> m_WallBounceVOs = null;
	private Timer m_VOWaitTimer = new Timer( VO_WAIT_DURATION );
	
	private bool m_WaitingToOutro = false;
	
	//---------------------------------------

	public GameTimer GameTimer { get { return m_GameTimer; } }
	[SerializeField] GameTimer m_GameTimer = null;
	[SerializeField] BasketballClock m_Clock = null;
	
	[SerializeField] DragArrowHint m_HintAnimation = null;
	[SerializeField] TextMesh m_StreakMultiplierDisplay = null;
	
	[SerializeField] ParticleSystem m_BasketMadeVFX = null;
	
	// Sorted list is a class that holds a key-value pair, and sorts based on a given key. The
	// given key in this case is the streak multiplier.
	SortedList<int, int> STREAK_MULTIPLIER = new SortedList<int, int>()
	{
		{1, 1},
		{2, 2},
		{3, 3},
	};
	/// <summary>
	/// Streaks of 1 to 3 map directly; longer streaks stay at 3, and a streak of 0 or less gives 1.
	/// </summary>
	public int CurrentStreakMultiplier
	{
		get
		{
			if(STREAK_MULTIPLIER.ContainsKey(m_CurrentStreak))
			{
				return STREAK_MULTIPLIER[m_CurrentStreak];
			}
			
			// Get the 'head' element - the one with the greatest key. This will
			// be the maximum multiplier.
			int topKey = STREAK_MULTIPLIER.Keys[STREAK_MULTIPLIER.Count - 1];
			
			// Determine if the current streak is beyond our elements.
			if(m_CurrentStreak > topKey)
			{
				return STREAK_MULTIPLIER[topKey];
			}
			
			return 1;
		}
	}
	
	public bool WaitingToOutro { get { return m_WaitingToOutro; } }
	
	//---------------------------------------
	// MonoBehaviour implementation
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		// Clears pending score animations so none outlive this context.
		if(!AnimatedScoreManager.IsInstanceNull)
		{
			AnimatedScoreManager.Instance.Clear();
		}
	}
	
	//---------------------------------------
	protected override void Update()
	{
		base.Update();
		
		m_VOWaitTimer.Update();
		m_Clock.UpdateTime(m_GameTimer.TimeLeft);
	}
	
	//---------------------------------------
	// ActivityContext implementation
	//---------------------------------------
	public override void BeginLoadingState()
	{
		base.BeginLoadingState();
		SetCurrentState(eBasketballStateId.LOADING_STATE);
	}
	
	public override void Initialize()
	{
		base.Initialize();
		
		InitializeActivityAbilities();
		
		// The hand's throw animation is scaled from the recharge speed, so this must follow the
		// ability lookup.
		m_Hand.PickupAnimationDuration = m_RechargeSpeed;
		m_GameTimer.Init(GAME_SESSION_TIME);
		m_CurrentStreak = 0;
		m_PlayHintVOs = true;
		m_PlayVOs = true;
		m_PerfectVOs = new List<VOController.sVOInfo>(VOConstants.SWISH);
		m_WallBounceVOs = new List<VOController.sVOInfo>(VOConstants.OFF_THE_WALL_SWISH);
	}
	//---------------------------------------
	
	/// <summary>
	/// Starts the game timer.
	/// The input state can't assume the timer
	/// has been started, because when doing
	/// a tutorial, the player could swipe and
	/// start the game timer before the start
	/// timer is over, resulting in one or more
	/// expire events being scheduled. 
	/// </summary>
	public void StartTimer()
	{
		m_GameTimer.StartTimer();
	}

	//---------------------------------------
	/// <summary>
	/// Turn off the get started VO's for a limited
	/// amount of time.
	/// </summary>
	public void DisableVOsForLimitedDuration()
	{
		m_PlayVOs = false;
		m_VOWaitTimer.Start();
		// Assigning the callback again replaces the earlier one, so repeated calls leave only one
		// re-enable pending.
		m_VOWaitTimer.m_OnDone = delegate()
		{
			m_PlayVOs = true;
		};
	}
	
	//---------------------------------------
	public void PlayHint()
	{
		m_HintAnimation.PlayHint("HandHintBasketball");
	}
	
	//---------------------------------------
	public void HideHint()
	{
		m_HintAnimation.StopHint("HandHintBasketball");
	}
	
	//---------------------------------------
	/// <summary>
	/// Set up this context.
	/// This object will be destroyed anyway after the game's over,
	/// so it's okay to manually setup relationships between all the interested objects.
	/// If this object is not to be destroyed right away after the game's over,
	/// observers should maintain a reference to playedCharacterData now and unhook themselves from Notify messages after done.
	/// </summary>
	private void InitializeActivityAbilities()
	{
		// The recharge speed drives the tween durations of racked balls and the hand animation
		// timing.
		m_RechargeSpeed = ActivityAbilities.Instance.GetCurrentAbilityValue(GameEnums.eSkillName.SPEED, RECHARGE_SPEED_KEY);
		m_MinRechargeSpeed = ActivityAbilities.Instance.GetAbilityValue(GameEnums.eActivity.BASKETBALL, GameEnums.eSkillName.SPEED, 5, RECHARGE_SPEED_KEY);
		m_MivilinDexteritySkill = CharacterSkills.Instance.GetCharacterSkills(ActivityManager.Instance.CurrentCharacter).m_Data[GameEnums.eSkillName.AGILITY];
		m_CurrentBall.m_DexteritySkillLevel = m_MivilinDexteritySkill;
		m_CurrentBall.RegisterObserver(this);
		m_CurrentBall.BasketballContext = this;
		foreach(BasketballSwipeDetector ball in m_RackOfBalls)
		{
			ball.m_DexteritySkillLevel = m_MivilinDexteritySkill;
			ball.RegisterObserver(this);
			ball.BasketballContext = this;
		}
		
		// Set current ball to be first ball spawned.
		m_NumSpawnedBallsForMoneyBall = 1 + m_RackOfBalls.Count;
	}
	
	//---------------------------------------
	/// <summary>
	/// Sets variables to use for reactions to the time
	/// running out, and transitions to the outro.
	/// </summary>
	private void OnTimerExpired()
	{
		m_CurrentBall.renderer.material.color = Color.white;
		// When score animations are still playing, the outro is told to wait for them.
		m_WaitingToOutro = !AnimatedScoreManager.Instance.IsEmpty;
		// Essentially disable the current ball.
		m_CurrentBall.Enabled = false;
		// Go to next state.
		SetCurrentState(eBasketballStateId.OUTRO_STATE);
		AudioManager.Instance.PlaySFX(m_TimerExpireSFX);
	}
	
	/// <summary>
	/// Called when the controller is notified through its observer status.
	/// Puts all score/time updates here.
	/// </summary>
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);
		
		if(subject is BasketballSwipeDetector && args is float)
		{
			BasketballSwipeDetector ballSwipeDetector = (BasketballSwipeDetector)subject;
			
			// Ball multipliers are 1 for normal, 2 for money ball.
			// Streak multipliers are 1-3, handled in this method.
			int multiplier = ballSwipeDetector.Multiplier + CurrentStreakMultiplier - 1;
			float score = (float)args * multiplier;
			
			AnimatedScoreManager.Instance.PlayAnimatedScore(
				score,
				AnimatedFont.eAnimatedFontSize.MEDIUM,
				ballSwipeDetector.transform.position,
				false,
				AnimatedScoreManager.eAnimatedFontColor.BLUE,
				false);
			
			// If it hit a wall and made a basket - it's close
			// enough or it wouldn't have counted as a basket.
			if(ballSwipeDetector.HasHitWall && !ballSwipeDetector.HasPlayedWallBounceAnimation)
			{
				// If the ball has hit a wall now and it didn't before, play this animation/sfx.
				ballSwipeDetector.HasPlayedWallBounceAnimation = true;
				AnimatedScoreManager.Instance.PlayAnimatedText(
					LocalizationManager.Instance.GetLocalizedString("WALL_BOUNCE"),
					AnimatedFont.eAnimatedFontSize.MEDIUM,
					Vector3.zero,
					false,
					AnimatedScoreManager.eAnimatedFontColor.ORANGE,
					true);
			}
		}
		// Basket events update the streak before the combo text below reads the new multiplier.
		if(subject is BasketballSwipeDetector && args is BasketballSwipeDetector.eBallEvent)
		{
			BasketballSwipeDetector ballSwipeDetector = (BasketballSwipeDetector)subject;
			
			BasketballSwipeDetector.eBallEvent ballEvent = (BasketballSwipeDetector.eBallEvent)args;
			
			if(ballEvent == BasketballSwipeDetector.eBallEvent.BASKET_MADE)
			{
				m_NumberBaskets++;
				m_CurrentStreak++;
				
				if(ballSwipeDetector.IsMoneyBall)
				{
					// Money ball sparkles are emitted directly and recolored afterwards.
					m_BasketMadeVFX.particleSystem.Emit(300);
					
					// Emit red-gold sparkles.
					m_BasketMadeVFX.gameObject.GetComponent<RandomParticleColor>().SetRandomColorOnFreshParticles();
				}
				else if(ballSwipeDetector.Multiplier > 1) // Currently the only possible multiplier for balls is the money ball.
				{
					m_BasketMadeVFX.startColor = GameConstants.VFX_YELLOW;
					m_BasketMadeVFX.Play();
				}
				else if (CurrentStreakMultiplier == 3)
				{
					m_BasketMadeVFX.startColor = GameConstants.VFX_RED;
					m_BasketMadeVFX.Play();
				}
				else if (CurrentStreakMultiplier == 2)
				{
					m_BasketMadeVFX.startColor = GameConstants.VFX_BLUE;
					m_BasketMadeVFX.Play();
				}
			}
			else if(ballEvent == BasketballSwipeDetector.eBallEvent.BASKET_MISS)
			{
				m_CurrentStreak = 0;
			}
			
			// The combo text shows after any ball event while the streak multiplier is above 1.
			if(CurrentStreakMultiplier > 1)
			{
				AnimatedScoreManager.eAnimatedFontColor scoreColor = AnimatedScoreManager.eAnimatedFontColor.BLUE;
				if(CurrentStreakMultiplier == 3)
				{
					scoreColor = AnimatedScoreManager.eAnimatedFontColor.RED;
				}
				
				string displayString = LocalizationManager.Instance.GetLocalizedString("COMBO_MOVE") + " x" + CurrentStreakMultiplier.ToString();
				
				AnimatedScoreManager.Instance.PlayAnimatedText(
					displayString,
					AnimatedFont.eAnimatedFontSize.MEDIUM,
					m_StreakMultiplierDisplay.transform.position,
					false,
					scoreColor,
					true);
			}
		}
		// The game timer is taken to notify only when it expires.
		if(subject is GameTimer)
		{
			OnTimerExpired();
		}
	}
}
