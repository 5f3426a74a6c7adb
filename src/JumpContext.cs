/*
 * Holds the shared data and helpers of the trampoline jump activity, which the jump state classes
 * read and write directly. Initialize loads the ability values, resets the Mivilin and every
 * counter, places the flip button for the chosen hand and prepares a 30-second game timer without
 * starting it. Flip-completed notifications from TrampolineMivilin add multiplied points to a
 * pending pool. That pool is banked through AnimatedScoreManager when a short timer fires or when
 * the next landing begins. Update ticks the inactivity-hint and VO-pause timers, and the three
 * milestone voice lines each play at most once per Initialize.
 */
using UnityEngine;
using System.Collections.Generic;

public class JumpContext : ActivityContext
{
	// CONSTANTS
	
	#region Member Variables

	private const float VO_PAUSE_DURATION = 3f;							// duration of the pause between two VO
	/// <summary>
	/// OnInactivityTimer identifies the current step by casting StartTime and these values to int,
	/// so the three delays must stay distinct whole numbers of seconds.
	/// </summary>
	private const float HINT_INACTIVITY_TIME_SHORT = 2f;				// short delay between the two VO
	private const float HINT_INACTIVITY_TIME_MEDIUM = 8f;				// medium delay between the two VO
	private const float HINT_INACTIVITY_TIME_LONG = 18f;				// long delay between the two VO
	
	public const string AMBIENT_LOOP_SFX = "SGAMES_IG_SFX_MivilinTrampoline_Ambience_LOOP";

	public const string AMBIENT_LOOP_TAG = "JUMPLOOP";

	private const string NORMAL_HEIGHT_KEY = "NORMAL_HEIGHT";

	private const string TOP_HEIGHT_KEY = "TOP_HEIGHT";

	private const string FLIP_SPEED_KEY = "FLIPS";

	/// <summary>
	/// Passed to m_GameTimer.Init; JumpJumpState starts that timer at the first takeoff, and once
	/// it is done the next landing leads to the end state.
	/// </summary>
	private const float GAME_SESSION_TIME = 30f;

	private const float VFX_DEPTH_OFFSET = 50f;

	public const int BASE_POINT_PER_FLIP = 2;

	public const int INITIAL_CONSECUTIVE_GOOD_JUMPS = 1;
	
	#endregion
	
	#region Properties
	
	/// <summary>
	/// Extra jump height keyed by m_ConsecutiveSuccessfulJumps, added to m_TopHeight in
	/// JumpJumpState.OnEnd: a streak of 4 adds 6, a streak above 6 reuses the last entry (14), and
	/// 0 or 1 adds nothing.
	/// </summary>
	public readonly SortedList<int,float> SUCCESSFUL_JUMPS_BONUS = new SortedList<int,float>() { 
		{2,1}, 
		{3,4},
		{4,6},
		{5,10},
		{6,14}
	};

	/// <summary>
	/// Multiplier keyed by m_CurrentConsecutiveFlips: flips 1 to 5 of a streak earn 2, 2, 4, 4 and
	/// 6 points (18 pending in total), and every flip past the fifth keeps multiplier 3.
	/// </summary>
	public readonly SortedList<int,int> MULTIPLIER_PER_CONSECUTIVE_FLIP = new SortedList<int,int>() { 
		{1,1}, 
		{2,1},
		{3,2},
		{4,2},
		{5,3}
	};

	public ScoreTrophyManager m_ScoreTrophyManager;

	public ScoreLeaderboardManager m_ScoreLeaderboardManager;

	// CURRENT ACTIVITY DATA

	public int m_CurrentNumJumps;

	/// <summary>
	/// Starts at INITIAL_CONSECUTIVE_GOOD_JUMPS, grows on clean landings from the third landing on,
	/// and drops to 0 when a landing happens mid-flip.
	/// </summary>
	public int m_ConsecutiveSuccessfulJumps;
	
	public int m_NumFlipsLastJump;
	
	/// <summary>
	/// Flip streak that indexes MULTIPLIER_PER_CONSECUTIVE_FLIP; TransferPendingPoints and
	/// InitializeMivilin clear it, so it runs until the bank timer fires or the Mivilin lands with
	/// points pending.
	/// </summary>
	public int m_CurrentConsecutiveFlips;
	
	public int m_PendingPoints;
	
	/// <summary>
	/// Fires TransferPendingPoints 0.2 seconds after a flip with nothing queued; a flip button
	/// press and each landing stop it, and JumpInAirState.UpdateState ticks it.
	/// </summary>
	public Timer m_PendingPointsInactivityTimer = new Timer(0.2f);

	public GameTimer m_GameTimer;
	
	public ActivityCountdown m_Countdown;

	// VO RELATED

	private Timer m_InactivityVOTimer = new Timer(HINT_INACTIVITY_TIME_SHORT);
	
	private Timer m_VOPauseTimer = new Timer(VO_PAUSE_DURATION);

	private bool m_IsVOTimerStarted;

	[HideInInspector]
	public bool m_CanPlayConsecutiveVO = true;

	[HideInInspector]
	public bool m_CanPlayFlipInARowVO = true;
	
	[HideInInspector]
	public bool m_CanPlayFallBackVO = true;

	[HideInInspector]
	public bool m_CanPlayVO = true;
	
	// PREFAB LINKS
	
	public GameObject m_JumpPlatform;
	
	public Transform m_StartPosition;

	public PhysicUpdateData m_PhysicUpdateData = new PhysicUpdateData();

	public TrampolineMivilin m_TrampolineMivilin;

	public TrampolineMushroom m_TrampolineMushroom;

	public Animation m_StartPlatformAnimation;

	// VFX

	public ParticleSystem m_X2ComboVFX;

	public ParticleSystem m_X3ComboVFX;
	
	// ACTIVITY ABILITIES
	
	public float m_NormalHeight;

	public float m_TopHeight;

	public float m_FlipsPerSecond;
	
	// INTERFACES
	
	public UIButton m_FlipButton;
	
	public Transform m_LeftButtonAnchor;
	
	public Transform m_RightButtonAnchor;

	public TextMesh m_PendingPointsDisplay;

	// SFX
	
	public AudioClip m_JumpInSFX;

	public List<AudioClip> m_RandomBadLandingSFX;

	public AudioClip m_JumpOutSFX;

	public AudioClip m_X2ComboSFX;

	public AudioClip m_X3ComboSFX;
	
	/// <summary>
	/// Multiplier of the previous flip; combo feedback plays only when the multiplier changes to a
	/// value above 1, and resetting it to 0 lets the next streak trigger it again.
	/// </summary>
	private int m_LastMultiplier;
	
	#endregion
	
	#region ActivityContext Implementation

	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		m_InactivityVOTimer.m_OnDone = null;

		if(!AnimatedScoreManager.IsInstanceNull)
		{
			AnimatedScoreManager.Instance.Clear();
		}
	}
	
	public override void BeginLoadingState()
	{
		base.BeginLoadingState();
		
		SetCurrentState(eJumpStateId.LOADING_STATE);
	}

	public override void Initialize()
	{
		base.Initialize();
		
		InitializeActivityAbilities();
		
		InitializeMivilin();
		
		RefreshControls();
		
		// Only sets the duration; the session clock starts in JumpJumpState.OnEnd at the first
		// takeoff.
		m_GameTimer.Init(GAME_SESSION_TIME);
		
		// hide buttons
		m_FlipButton.SetEnabled(false);
		
		m_PendingPointsInactivityTimer.IsHandlingPauseManager = true;

		m_PendingPointsInactivityTimer.m_OnDone = () => {

			TransferPendingPoints();

		};

		m_IsVOTimerStarted = false;
		m_InactivityVOTimer.StartTime = HINT_INACTIVITY_TIME_SHORT;

		// These flags are cleared after their voice line plays and are set again only here.
		m_CanPlayConsecutiveVO = true;
		
		m_CanPlayFlipInARowVO = true;
		
		m_CanPlayFallBackVO = true;
		
		m_CanPlayVO = true;

		m_X2ComboVFX.startColor = GameConstants.VFX_BLUE;

		m_X3ComboVFX.startColor = GameConstants.VFX_RED;
	}

	#endregion
	
	#region Jump Functions

	public void PlayFlipHint()
	{
		if(m_FlipButton.animation != null)
		{
			m_FlipButton.animation.Play();
			m_FlipButton.animation[m_FlipButton.animation.clip.name].wrapMode = WrapMode.PingPong;
		}
	}

	public void StopFlipHint()
	{
		if(m_FlipButton.animation != null)
		{
			m_FlipButton.animation.Stop();
		}

		m_FlipButton.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Banks the pending pool: hides the pending display and plays the amount there as a large blue
	/// animated score. It then clears the points, the flip streak and the last multiplier, so the
	/// next flip starts again at x1.
	/// </summary>
	public void TransferPendingPoints()
	{
		m_PendingPointsDisplay.gameObject.SetActive(false);

		AnimatedScoreManager.Instance.PlayAnimatedScore(m_PendingPoints,
		                                                AnimatedFont.eAnimatedFontSize.LARGE,
		                                                m_PendingPointsDisplay.transform.position,
		                                                false,
		                                                AnimatedScoreManager.eAnimatedFontColor.BLUE,
		                                                false);

		m_PendingPoints = 0;

		m_CurrentConsecutiveFlips = 0;

		m_LastMultiplier = 0;
	}

	public void StartInactivityTimer()
	{
		if(!m_IsVOTimerStarted) // do not start it if it has already been started
		{
			// The inactivity hint is armed only while the next trophy to win is bronze; otherwise
			// m_IsVOTimerStarted stays false and the timer stays idle.
			if(TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity) == GameEnums.eTrophy.BRONZE)
			{
				m_InactivityVOTimer.m_OnDone = OnInactivityTimer;

				m_InactivityVOTimer.Start();

				m_IsVOTimerStarted = true;
			}
		}
	}

	public void StopInactivityTimer()
	{
		m_InactivityVOTimer.m_OnDone = null;

		m_InactivityVOTimer.Stop();
	}

	/// <summary>
	/// Blocks every m_CanPlayVO-gated voice line for VO_PAUSE_DURATION; the callback reopens the
	/// gate and unhooks itself.
	/// </summary>
	public void StartVOPauseTimer()
	{
		m_VOPauseTimer.Start();

		m_CanPlayVO = false;

		m_VOPauseTimer.m_OnDone = () => {
			
			m_CanPlayVO = true;

			m_VOPauseTimer.m_OnDone = null;
		};	
	}

	protected override void Update()
	{
		base.Update();
		
		m_InactivityVOTimer.Update();
		
		m_VOPauseTimer.Update();
	}

	#endregion

	#region Private Functions

	/// <summary>
	/// Plays the inactivity line, then restarts the timer with the next delay: 2 seconds leads to
	/// 8, 8 to 18, and 18 repeats until StopInactivityTimer.
	/// </summary>
	private void OnInactivityTimer()
	{
		VOController.Instance.PlayVO(VOConstants.JUMP_INACTIVITY);

		switch ((int)m_InactivityVOTimer.StartTime) 
		{
			case (int)HINT_INACTIVITY_TIME_SHORT:
				m_InactivityVOTimer.StartTime = HINT_INACTIVITY_TIME_MEDIUM;
				m_InactivityVOTimer.Start();
				break;
			
			case (int)HINT_INACTIVITY_TIME_MEDIUM:
				m_InactivityVOTimer.StartTime = HINT_INACTIVITY_TIME_LONG;
				m_InactivityVOTimer.Start();
				break;
			
			case (int)HINT_INACTIVITY_TIME_LONG: 
				m_InactivityVOTimer.Start();
				break;
			
			// A StartTime outside the three steps ends the chain without restarting the timer.
			default: 
				break;
		}
	}

	private void InitializeMivilin()
	{
		m_Mivilin.SetActive(true);
		
		m_Mivilin.GetComponentInChildren<TrampolineMivilin>().InitializeMivilin();

		Mivilin.transform.position = m_StartPosition.position;

		m_CurrentNumJumps = 0;

		m_ConsecutiveSuccessfulJumps = INITIAL_CONSECUTIVE_GOOD_JUMPS;

		m_NumFlipsLastJump = 0;
		
		m_CurrentConsecutiveFlips = 0;

		m_LastMultiplier = 0;

		m_PendingPoints = 0;
		
		m_PhysicUpdateData.Reset();

		if(null == m_TrampolineMivilin)
		{
			m_TrampolineMivilin = Mivilin.GetComponentInChildren<TrampolineMivilin>();
		}
	}
	
	private void InitializeActivityAbilities()
	{
		// Heights come from the JUMP skill and flip speed from the AGILITY skill; the in-air state
		// uses 1 / m_FlipsPerSecond as the flip duration and the hint cut-off.
		m_NormalHeight = ActivityAbilities.Instance.GetCurrentAbilityValue(GameEnums.eSkillName.JUMP, NORMAL_HEIGHT_KEY);
		m_TopHeight = ActivityAbilities.Instance.GetCurrentAbilityValue(GameEnums.eSkillName.JUMP, TOP_HEIGHT_KEY);
		m_FlipsPerSecond = ActivityAbilities.Instance.GetCurrentAbilityValue(GameEnums.eSkillName.AGILITY, FLIP_SPEED_KEY);
	}

	protected override void RefreshControls()
	{
		base.RefreshControls();
		
		if(SaveManager.Instance.UseLeftHandedControls)
		{
			m_FlipButton.transform.parent = m_LeftButtonAnchor;
			m_FlipButton.transform.localPosition = Vector3.zero;
		}
		else
		{
			m_FlipButton.transform.parent = m_RightButtonAnchor;
			m_FlipButton.transform.localPosition = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Runs for each FLIP_COMPLETED notification. It counts the flip and may play the four-in-a-row
	/// line. It then adds multiplied points to the pending pool, plays combo feedback on a
	/// multiplier change and starts the bank timer unless another flip is queued.
	/// </summary>
	private void HandleSuccessfulFlip()
	{	
		// increment
		m_NumFlipsLastJump++;
		
		m_CurrentConsecutiveFlips++;

		// VO
		
		if(m_CurrentConsecutiveFlips == 4 && m_CanPlayFlipInARowVO && m_CanPlayVO)
		{
			// The four-flip line plays once per Initialize and only outside a VO pause.
			VOController.Instance.PlayShuffledVO(VOConstants.FOUR_CONSECUTIVE_FLIPS);
			
			m_CanPlayFlipInARowVO = false;
			
			StartVOPauseTimer();
		}

		// Update the pending number of points
		int currentMultiplier = 1;

		if(MULTIPLIER_PER_CONSECUTIVE_FLIP.ContainsKey(m_CurrentConsecutiveFlips))
		{
			currentMultiplier = MULTIPLIER_PER_CONSECUTIVE_FLIP[m_CurrentConsecutiveFlips];
		}
		else
		{
			// A streak longer than the table uses the last multiplier: at 7 flips the last key is
			// 5, so the multiplier is 3.
			int lastMultiplierKey = MULTIPLIER_PER_CONSECUTIVE_FLIP.Keys[MULTIPLIER_PER_CONSECUTIVE_FLIP.Count - 1];

			if(m_CurrentConsecutiveFlips > lastMultiplierKey)
				currentMultiplier = MULTIPLIER_PER_CONSECUTIVE_FLIP[lastMultiplierKey];
		}

		// Example: the third flip of a streak uses multiplier 2 and adds 4 points.
		m_PendingPoints +=  currentMultiplier * BASE_POINT_PER_FLIP;

		// FX 
		if(currentMultiplier > 1 && m_LastMultiplier != currentMultiplier)
		{
			// Feedback fires at the third flip (x2) and the fifth flip (x3) of a streak; later
			// flips keep x3 and stay silent.
			AnimatedScoreManager.eAnimatedFontColor animatedFontColor = AnimatedScoreManager.eAnimatedFontColor.BLUE;
			ParticleSystem comboVFX = m_X2ComboVFX;

			if(currentMultiplier == 2)
			{
				AudioManager.Instance.PlaySFX(m_X2ComboSFX);
			}
			else if(currentMultiplier == 3)
			{
				AudioManager.Instance.PlaySFX(m_X3ComboSFX);

				animatedFontColor = AnimatedScoreManager.eAnimatedFontColor.RED;
				comboVFX = m_X3ComboVFX;
			}

			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
			strBuilder.Append(LocalizationManager.Instance.GetLocalizedString("COMBO_MOVE"));
			strBuilder.Append(" x");
			strBuilder.Append(currentMultiplier);

			AnimatedScoreManager.Instance.PlayAnimatedText(strBuilder.ToString(),
			                                               AnimatedFont.eAnimatedFontSize.MEDIUM,
			                                               m_PendingPointsDisplay.transform.position,
			                                               false,
			                                               animatedFontColor,
			                                               true);

			// Places the particles ahead of the Mivilin along its motion by twice the last frame's
			// displacement.
			Vector3 position = m_TrampolineMivilin.transform.position + m_PhysicUpdateData.deltaPositionInWorldUnits * 2f;
			position.z += VFX_DEPTH_OFFSET;

			comboVFX.transform.position = position;
			comboVFX.Play();
		}

		m_LastMultiplier = currentMultiplier;

		// With a flip still queued the streak goes on, so the points are banked only after the
		// last flip.
		if(!m_TrampolineMivilin.HasFlipQueued)
		{
			m_PendingPointsInactivityTimer.Start();
		}
	}

	#endregion 

	#region Observer
	/// <summary>
	/// An argument of 1 from the mivilin means a completed flip; any countdown notification enables
	/// the flip button.
	/// </summary>
	public override void OnNotify(ISubject subject, object args) 
	{
		base.OnNotify(subject, args);
		
		if(subject is TrampolineMivilin)
		{
			if((int)args == (int)TrampolineMivilin.eNotifyEvents.FLIP_COMPLETED)
			{
				HandleSuccessfulFlip();
			}
		}
		
		// Any notification from the countdown enables the flip button and shows its icon when one
		// is assigned.
		if(subject is ActivityCountdown)
		{
			m_FlipButton.SetEnabled(true);

			if(null != m_FlipButton.m_IconSprite)
				m_FlipButton.m_IconSprite.gameObject.SetActive(true);
		}
	}
	#endregion
}
