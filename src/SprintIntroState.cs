/*
 * First real sprint state. It activates the runner, loads speed and boost values from the player's
 * abilities, and puts the hurdle context into its prepare state. It also dresses the puppet. In
 * trophy mode it shows the time-trophy display with the next trophy's target time. Otherwise it
 * shows the leaderboard display. It then starts telemetry and the tagged ambience loop, and
 * finishes in the same OnBegin call, so the countdown state follows at once.
 */
using UnityEngine;

public class SprintIntroState : SprintState
{
    private const string NORMAL_SPEED_ABILITY_KEY = "NORMAL_SPEED";
    private const string FULL_SPEED_ABILITY_KEY = "FULL_SPEED";
    private const string MAX_BOOST_ABILITY_KEY = "MAX_BOOST";

    public SprintIntroState()
    {
    }
    
    public override void OnBegin()
    {
        base.OnBegin();

        // This removes the need for any scene set up by the artist company.
        (m_CurrentContext as ActivityContext).Mivilin.SetActive(true);

        // Abilities are loaded before the prepare state is entered.
        InitializeActivityAbilities();
        m_SprintContext.m_MivilinHurdleContext.SetCurrentState(eMivilinHurdleStateId.PREPARE_STATE);
        MivilinDressUp.Instance.DressUp(m_SprintContext.m_MivilinHurdleContext.m_MivilinPuppet, ActivityManager.Instance.CurrentCharacter);

        if (ActivityManager.Instance.GetCurrentActivityMode() == GameEnums.eActivityMode.WIN_TROPHY)
        {
            GameEnums.eTrophy newTrophyToWin = TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity);
            // The required time for the next trophy is passed to the trophy manager as the time to
            // beat.
            float targetTime = TrophiesConfig.Instance.GetTrophyRequirement(ActivityManager.Instance.CurrentActivity, newTrophyToWin);

            // Only one of the two managers stays active at a time, chosen by the activity mode.
            m_SprintContext.m_TimeLeaderboardManager.gameObject.SetActive(false);
            m_SprintContext.m_TimeTrophyManager.gameObject.SetActive(true);

            // Setting time to beat to turn into a longevity trophy
            m_SprintContext.m_TimeTrophyManager.SetTimeToBeat(targetTime);
            m_SprintContext.m_TimeTrophyManager.SetTrophyToWin(newTrophyToWin);
        }
        else
        {
            m_SprintContext.m_TimeTrophyManager.gameObject.SetActive(false);
            m_SprintContext.m_TimeLeaderboardManager.gameObject.SetActive(true);
        }

        // The matching EndTelemetryEvent is called in the outro state along with the final score.
        GenericFunctions.StartTelemetryEvent(ActivityManager.Instance.CurrentActivity);

        // The outro stops it by the tag.
        AudioManager.Instance.PlayLoopingSFX(SprintContext.AMBIENT_LOOP_TAG, SprintContext.AMBIENT_LOOP_SFX, AudioManager.Instance.SFXVolume);
        // The state is marked done inside OnBegin, so it lasts no longer than this call.
        m_IsDone = true;
    }

    public override void OnEnd()
    {
        base.OnEnd();
    }

    public override void UpdateState()
    {
        base.UpdateState();
    }

    public override string GetNextStateId()
    {
        return eSprintStateId.COUNTDOWN_STATE;
    }

    private void InitializeActivityAbilities()
    {
        m_SprintContext.m_MivilinHurdleContext.MivilinMinSpeed = ActivityAbilities.Instance.GetCurrentAbilityValue(GameEnums.eSkillName.SPEED, NORMAL_SPEED_ABILITY_KEY);
        m_SprintContext.m_MivilinHurdleContext.MivilinMaxSpeed = ActivityAbilities.Instance.GetCurrentAbilityValue(GameEnums.eSkillName.SPEED, FULL_SPEED_ABILITY_KEY);
        m_SprintContext.m_MivilinHurdleContext.MaxBoost = ActivityAbilities.Instance.GetCurrentAbilityValue(GameEnums.eSkillName.SPEED, MAX_BOOST_ABILITY_KEY);

        // Tap-ratio clamping is turned off only for the HEFTY character.
        m_SprintContext.m_MivilinHurdleContext.m_TapRatio.ClampTapRatio = ActivityManager.Instance.CurrentCharacter != GameEnums.eCharacter.HEFTY;
    }
}
