/*
 * Runs the aim-and-shoot step of an archery turn. OnBegin spawns a bow arrow, takes one off the
 * counter and enables the drag area, whose START, AIMING and FIRE notifications arrive through
 * OnNotify. AIMING bends the bow in proportion to the pull and sets a target direction that Update
 * eases the arm toward and clamps. FIRE works out the arrow's score level and finishes the state
 * toward the projectile state. Timers ticked in Update repeat a bending hint and an up-down hint,
 * and, while bronze is the next trophy, play escalating inactivity voice lines.
 */
using UnityEngine;
using TelraTia.Extensions;

public class ArcheryAimingState : ArcheryState
{
    public GameObject m_MivilinArm;
	public GameObject m_RotationPoint;
    public AimingTouchableArea m_AimingDragTouchArea;
	
	private const float HINT_INACTIVITY_TIME_SHORT = 2f;
	private const float HINT_INACTIVITY_TIME_MEDIUM = 8f;
	private const float HINT_INACTIVITY_TIME_LONG = 20f;
	/// <summary>
	/// Starts at 2 seconds. OnInactivityTimer raises it to 8 and then 20, and its switch matches on
	/// these values cast to int.
	/// </summary>
	private Timer m_InactivityVOTimer = new Timer(HINT_INACTIVITY_TIME_SHORT);
	
	/// <summary>
	/// Both hint timers wait their BEGIN delay for the first showing. Their callbacks in Start then
	/// restart them with the longer CYCLE period.
	/// </summary>
	private Timer m_BendingHintTimer = new Timer(BEGIN_BENDING_HINT_TIMER);
	
	private Timer m_MoveUpDownHintTimer = new Timer(BEGIN_MOVE_UP_DOWN_HINT_TIMER);
	
    /// <summary>
    /// Each frame the arm moves deltaTime/0.15 of the remaining way to the target. At 60 fps that
    /// is about 11% per frame.
    /// </summary>
    private const float LOW_PASS_KERNEL_WIDTH_SECONDS = 0.15f;
	/// <summary>
	/// A pull of 50 world units is a full bend. Less than 20% of that, which is 10 units, counts as
	/// no pull.
	/// </summary>
	private const float MAX_PULLBACK = 50f;
	private const float MIN_PULLBACK_RATIO = 0.2f;
	private const float HALF_ROTATION = 180.0f;
	/// <summary>
	/// Keeps the arm's z angle between 320 (that is, -40) and 56 degrees. Euler z in [180, 320)
	/// snaps to 320, and z in (56, 180) snaps to 56.
	/// </summary>
	private const float MAX_ROTATION_ANGLE = 56;
	private const float MIN_ROTATION_ANGLE = 320;
	private const float BEGIN_BENDING_HINT_TIMER = 3.0f;
	private const float CYCLE_BENDING_HINT_TIMER = 10.0f;
	private const float BEGIN_MOVE_UP_DOWN_HINT_TIMER = 1.0f;
	private const float CYCLE_MOVE_UP_DOWN_HINT_TIMER = 5.0f;
	
	private Vector3 m_TargetAngle = Vector3.right;
	private bool m_PlayedReadyStarAnimation = false;
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		Vector3 angle = new Vector3(m_MivilinArm.transform.right.x, m_MivilinArm.transform.right.y, 0) * 2000;
		Gizmos.DrawRay(m_MivilinArm.transform.position, angle);
	}
	
	protected override void Start()
	{
		base.Start();
		// The timer is restarted before the hint plays, so the hint repeats every 10 seconds until
		// stopped. PlayHints only mutes the animation; the timer keeps cycling.
		m_BendingHintTimer.m_OnDone = delegate {
			m_BendingHintTimer.Start(CYCLE_BENDING_HINT_TIMER);
            if (m_ArcheryContext.PlayHints)
            {
                m_AimingDragTouchArea.DragHintAnimation.PlayHint("HandHint");
            }
		};
		
		m_MoveUpDownHintTimer.m_OnDone = delegate {
			m_MoveUpDownHintTimer.Start(CYCLE_MOVE_UP_DOWN_HINT_TIMER);
            if (m_ArcheryContext.PlayHints)
            {
                m_AimingDragTouchArea.DragHintAnimation.PlayArrowHint();
            }
		};
	}
	
	protected override void OnDestroy() {
		base.OnDestroy();
		if(m_BendingHintTimer != null)
		{
			m_BendingHintTimer.m_OnDone = null;
			m_BendingHintTimer = null;
		}
		if(m_MoveUpDownHintTimer != null)
		{
			m_MoveUpDownHintTimer.m_OnDone = null;
			m_MoveUpDownHintTimer = null;
		}
	}
    
    public override void OnBegin ()
    {
        base.OnBegin ();
        
        m_ArcheryContext.SpawnArrow();
		
		// Every aiming turn spawns a fresh bow arrow and uses up one arrow on the counter.
		m_ArcheryContext.m_ArrowsCounter.RemoveArrow();
        m_ArcheryContext.Mivilin.animation.Play("Start");
        // Rewinding and setting speed 1 makes the Start clip play from its first frame at normal
        // speed.
        m_ArcheryContext.Mivilin.animation["Start"].normalizedTime = 0;
        m_ArcheryContext.Mivilin.animation["Start"].speed = 1;
        m_AimingDragTouchArea.gameObject.SetActive(true);
		m_BendingHintTimer.Start(BEGIN_BENDING_HINT_TIMER);
		ResetAim();

        // StartTime is not reset here, so a longer delay set by OnInactivityTimer stays in effect
        // for later arrows.
        m_InactivityVOTimer.IsHandlingPauseManager = true;
        m_InactivityVOTimer.m_OnDone = OnInactivityTimer;
        m_InactivityVOTimer.Start();
    }

    public override void OnEnd ()
    {
        base.OnEnd ();
        m_AimingDragTouchArea.gameObject.SetActive(false);
        m_InactivityVOTimer.Stop();
    }
		
	public void Update()
	{
		// While paused, the arm stops easing and none of the three timers advance.
		if (PauseManager.Instance.IsPaused)
		{
			return;
		}
		m_RotationPoint.transform.right = Vector3.Lerp(m_RotationPoint.transform.right, m_TargetAngle, Time.deltaTime / LOW_PASS_KERNEL_WIDTH_SECONDS);
		Vector3 rotationEuler = m_RotationPoint.transform.eulerAngles;
		// Euler z is reported in 0–360, so the half below 180 is the upward range and the half
		// above is the downward range.
		if (rotationEuler.z < MIN_ROTATION_ANGLE && rotationEuler.z >= HALF_ROTATION)
		{
			rotationEuler.z = MIN_ROTATION_ANGLE;
		}
		else if (rotationEuler.z > MAX_ROTATION_ANGLE && rotationEuler.z < HALF_ROTATION)
		{
			rotationEuler.z = MAX_ROTATION_ANGLE;
		}
		m_RotationPoint.transform.eulerAngles = rotationEuler;
		m_InactivityVOTimer.Update();
		m_BendingHintTimer.Update();
		m_MoveUpDownHintTimer.Update();
    }

    public override string GetNextStateId()
    {
        return eArcheryStateId.PROJECTILE_STATE;
    }

    public override void OnNotify(ISubject subject, object args)
    {
        base.OnNotify(subject, args);
        // Every touch notification, including START and FIRE, restarts the inactivity timer, so a
        // voice line needs a full idle period. This happens even when the state is not running.
        if(subject is AimingTouchableArea)
        {
            HandleAimingAreaTouch((AimingTouchableArea)subject, args);
            m_InactivityVOTimer.Start();
        }
    }

    private void ResetAim()
    {
		m_TargetAngle = Vector3.right;
    }

    private void SetMivilinArmAngle(Vector3 direction)
    {
        m_TargetAngle = new Vector3(direction.x, direction.y, 0);
    }
	
	private void HandleAimingAreaTouch(AimingTouchableArea touchableArea, object args)
	{
        // Notifications that arrive after the state has stopped running are ignored. args must be
        // an AimingData.
        if(!m_IsRunning) { return; }
		
		AimingTouchableArea.AimingData data = (AimingTouchableArea.AimingData) args;
		
		if( data.m_AimingState == AimingTouchableArea.eAimingState.START )
		{
			m_BendingHintTimer.Stop();
			m_AimingDragTouchArea.DragHintAnimation.StopHint("HandHint");
			m_ArcheryContext.Mivilin.animation.Play("arrow bending");
			//nTime = 0 is no pull back
			m_ArcheryContext.Mivilin.animation["arrow bending"].normalizedTime = 0f;
			// Speed 0 freezes the bending clip, so AIMING can drive its normalizedTime directly
			// from the pull length.
			m_ArcheryContext.Mivilin.animation["arrow bending"].speed = 0f;
			m_PlayedReadyStarAnimation = false;
		}
		else if( data.m_AimingState == AimingTouchableArea.eAimingState.AIMING )
		{
			// The direction is touch-down minus current position, so x > 0 means dragging left of
			// the start. Example: a pull of 30 gives 0.6, which passes 0.2 and shows the bend at
			// 60%. A pull of 8 gives 0.16 and relaxes the bow. The ratio is not capped at 1.
			float magnitudeRatio = data.m_Magnitude / MAX_PULLBACK;
			//We only want to aim when we are pulling back
			if (data.m_NormalizedDirection.x > 0 && magnitudeRatio >= MIN_PULLBACK_RATIO)
			{
				//Play the star animation once but still ensure all is well
				m_ArcheryContext.m_CurrentBowArrow.m_ReadyStar.PlayReadyArrowAnimation();
				
				m_ArcheryContext.Mivilin.animation["arrow bending"].speed = 0f;
				m_ArcheryContext.Mivilin.animation["arrow bending"].normalizedTime = magnitudeRatio;
				
				// The bend sound and the first up-down hint are started once per pull, on the
				// first AIMING event that crosses the threshold.
				if (!m_PlayedReadyStarAnimation)
				{
					AudioManager.Instance.PlaySFX(m_ArcheryContext.m_BendBowSFX);
					m_PlayedReadyStarAnimation = true;
					m_MoveUpDownHintTimer.Start(BEGIN_MOVE_UP_DOWN_HINT_TIMER);
				}
				
				SetMivilinArmAngle(data.m_NormalizedDirection);
			}
			else
			{
				// The unbend sound plays only if the bow had been bent. Speed -1 then plays the
				// bending clip backwards from its frozen frame to relax the bow.
				if (m_PlayedReadyStarAnimation)
				{
					AudioManager.Instance.PlaySFX(m_ArcheryContext.m_UnbendBowSFX);
				}
				m_ArcheryContext.m_CurrentBowArrow.m_ReadyStar.StopReadyArrowAnimation();
				m_MoveUpDownHintTimer.Stop();
            	m_AimingDragTouchArea.DragHintAnimation.StopArrowHint();
				
				m_ArcheryContext.Mivilin.animation["arrow bending"].speed = -1f;
				
				m_PlayedReadyStarAnimation = false;
				
				ResetAim();
			}
		}
		else if( data.m_AimingState == AimingTouchableArea.eAimingState.FIRE )
		{
			float magnitudeRatio = data.m_Magnitude / MAX_PULLBACK;
			if (data.m_NormalizedDirection.x > 0 && magnitudeRatio >= MIN_PULLBACK_RATIO)
			{
				// The shot follows the arm's eased and clamped direction, not the raw drag
				// direction.
				Vector3 arrowTrajectory = new Vector3(m_MivilinArm.transform.right.x, m_MivilinArm.transform.right.y, 0).normalized;
				m_ArcheryContext.m_UncorrectedScoreLevel = m_ArcheryContext.m_Target.GetScoreLevel(
					m_MivilinArm.transform.position, arrowTrajectory);
				
				Vector3 arrowToTarget = m_ArcheryContext.m_Target.transform.position - m_ArcheryContext.m_CurrentBowArrow.transform.position;
				// Compares the slope y/x of the shot with the slope of the line from the arrow to
				// the target. Example: a trajectory of (1, 0.5) against an offset of (10, 3) gives
				// 0.5 > 0.3, so the arrow is above.
				m_ArcheryContext.m_CurrentBowArrow.m_AboveBullseye = (arrowTrajectory.y / arrowTrajectory.x > arrowToTarget.y / arrowToTarget.x);
				
				//Agility ver.1 skill: agility skill boost allows the arrow to hit the permanent bullseye.
				//Arrow has to 'go' through the regular bullseye.
				var skillData = CharacterSkills.Instance.GetCharacterSkills(ActivityManager.Instance.CurrentCharacter);
				var agility = skillData.m_Data[GameEnums.eSkillName.AGILITY];
				// At agility level 1, a raw hit on the highest score level is lowered by one
				// before correction.
				if(agility == 1 && 
					m_ArcheryContext.m_UncorrectedScoreLevel == m_ArcheryContext.m_Target.HighestScoreLevel)
					m_ArcheryContext.m_UncorrectedScoreLevel--;
				
				m_ArcheryContext.m_PendingArrowScoreLevel = ThrowingMechanic.GetCorrectedScoreLevel(m_ArcheryContext.m_UncorrectedScoreLevel, m_ArcheryContext.m_Target.HighestScoreLevel);
				
				// Marks the shot as taken. GetNextStateId names the projectile state as the next
				// one.
				m_IsDone = true;
				
				m_ArcheryContext.Mivilin.animation.Play("shoot");
				AudioManager.Instance.PlaySFX(m_ArcheryContext.m_RandomReleaseSFX);
			}
			else
			{
				// A release without enough pull re-arms the bending hint and relaxes the bow. The
				// same arrow stays on the bow for another try.
				m_BendingHintTimer.Start(BEGIN_BENDING_HINT_TIMER);
				m_PlayedReadyStarAnimation = false;
				m_ArcheryContext.Mivilin.animation["arrow bending"].speed = -1;
			}
			//Always
			m_AimingDragTouchArea.DragHintAnimation.StopArrowHint();
			m_MoveUpDownHintTimer.Stop();
			m_ArcheryContext.m_CurrentBowArrow.m_ReadyStar.StopReadyArrowAnimation();
			ResetAim();
		}
	}
    private void OnInactivityTimer()
    {
        // Voice lines play only while bronze is the next trophy. Otherwise the timer is not
        // restarted.
        if (TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity) != GameEnums.eTrophy.BRONZE)
        {
            return;
        }
        VOController.Instance.PlayVO(VOConstants.ARCHERY_INACTIVITY);
        
        // After the 2-second line the delay becomes 8, and after the 8-second line it becomes 20.
        // After a 20-second line no case matches, so nothing restarts the timer until the next
        // touch.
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
	  }
    }
}
