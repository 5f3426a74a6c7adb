/*
 * Prepares a sprint race. It reads the track length from configuration, using a separate key when
 * the next trophy is bronze, and generates the track from it. It then sets the boost gauge's
 * HideTime from a key chosen by activity mode and trophy tier. The sprint button stays disabled
 * until the run state enables it.
 */
using UnityEngine;

public class SprintLoadingState : SprintState {

    public SprintLoadingState()
    {
    }
    
    public override void OnBegin()
    {
        base.OnBegin();

        GameEnums.eTrophy newTrophyToWin = TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity);

        // If trophy is bronze, set bronze track length
        if (newTrophyToWin == GameEnums.eTrophy.BRONZE)
        {
            // The context's current length, 10 by default, is the fallback when the key is
            // missing.
            m_SprintContext.TrackLength = ConfigurationManager.Instance.GetFloatValue("SprintBronzeTrackLength", m_SprintContext.TrackLength);
        }
        else
        {
            m_SprintContext.TrackLength = ConfigurationManager.Instance.GetFloatValue("SprintTrackLength", m_SprintContext.TrackLength);
        }
        
        // The track is built only after its length is settled.
        m_SprintContext.m_TrackGenerator.GenerateTrack(m_SprintContext.TrackLength);

        // If the trophy is not bronze, silver or gold, the key stays empty.
        string boostHideTimeKey = string.Empty;

        if (ActivityManager.Instance.GetCurrentActivityMode() == GameEnums.eActivityMode.WIN_TROPHY)
        {
            switch (newTrophyToWin)
            {
                case GameEnums.eTrophy.BRONZE:
                    boostHideTimeKey = "SprintBronzeBoostShowTime";
                    break;
                case GameEnums.eTrophy.SILVER:
                    boostHideTimeKey = "SprintSilverBoostShowTime";
                    break;
                case GameEnums.eTrophy.GOLD:
                    boostHideTimeKey = "SprintGoldBoostShowTime";
                    break;
            }
        }
        else
        {
            boostHideTimeKey = "SprintLeaderboardBoostShowTime";
        }

        // 2 is the fallback when the chosen key has no value.
        m_SprintContext.m_TapGauge.HideTime = ConfigurationManager.Instance.GetFloatValue(boostHideTimeKey, 2f);

        // The button is disabled and its icon hidden here. The run state turns both back on.
        m_SprintContext.SprintButton.SetEnabled(false);
        m_SprintContext.SprintButton.m_IconSprite.gameObject.SetActive(false);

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
        return null;
    }
}
