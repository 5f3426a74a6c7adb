/*
 * Drives the character-select screen for the current activity: it builds one portrait per
 * character value into a grid, listens to portraits, buttons and the selection panel through
 * OnNotify, and hands the results to FlowManager and ActivityManager. Clicking an unlocked
 * portrait loads it into m_MivilinPanel and slides the grid and the panel to their selected
 * positions; confirming on the panel stores the character and picks the next flow action. The
 * opening sequence is held back while portrait open animations run; they are counted in
 * m_NumMedalsOpening and released when the last one reports back.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ActivityMenuView : View
{
    /// <summary>
    /// Sound ids passed as strings to AudioManager.PlaySFX: panel open, unlocked portrait click and
    /// locked portrait click.
    /// </summary>
    public const string PANEL_OPEN_SFX = "SGAMES_IG_SFX_AddPanel";
    public const string UNLOCKED_MIVILIN_SFX = "SGAMES_IG_SFX_MivilinSelect_01";
    public const string LOCKED_MIVILIN_SFX = "SGAMES_IG_SFX_MivilinSelect_02";
    
    /// <summary>
    /// Only this object's localScale is read; its x and y act as the width and height of one grid
    /// cell.
    /// </summary>
    public GameObject	m_GridSpacing;
    public int 			m_NumRows = 4;
    /// <summary>
    /// Columns decide where a row wraps; rows are only used to centre the grid vertically, so more
    /// characters than rows times columns extend below the centred block.
    /// </summary>
    public int 			m_NumColumns = 5;
    public BudgeSprite	m_TitleStatues;

    /// <summary>
    /// Filled once per view by PopulateCharacterGrid; Dictionary.Add throws on a repeated key, so
    /// populating twice on the same instance would fail.
    /// </summary>
    private Dictionary<GameEnums.eCharacter, MivilinPortrait> m_MivilinPortraits = new Dictionary<GameEnums.eCharacter,MivilinPortrait>();

    /// <summary>
    /// Set by the first unlocked-portrait click so the panel-open sound plays once; nothing in this
    /// class sets it back to false.
    /// </summary>
    private bool m_IsMivilinPanelOpened;

    /// <summary>
    /// Per-activity select telemetry; an activity with no entry here only gets the total select
    /// event in OnNotify.
    /// </summary>
    private static readonly Dictionary<GameEnums.eActivity, Action<string>> m_TelemetrySelectActivities =
        new Dictionary<GameEnums.eActivity, Action<string>>()
        {
            { GameEnums.eActivity.ARCHERY, Telemetry.InGameMivilin_Select_Archery },
            { GameEnums.eActivity.BASKETBALL, Telemetry.InGameMivilin_Select_Basketball },
            { GameEnums.eActivity.SKI, Telemetry.InGameMivilin_Select_Ski },
            { GameEnums.eActivity.SPRINT, Telemetry.InGameMivilin_Select_Sprint },
            { GameEnums.eActivity.HURDLE, Telemetry.InGameMivilin_Select_Jump },
            { GameEnums.eActivity.JUMP, Telemetry.InGameMivilin_Select_Trampoline }
        };

    // Properties
    [SerializeField] private GameObject m_GridParent;
    [SerializeField] private SelectMivilin m_MivilinPanel;
    [SerializeField] private Transform m_GridStartPosition;
    [SerializeField] private Transform m_GridSelectedPosition;
    [SerializeField] private Transform m_PanelStartPosition;
    [SerializeField] private Transform m_PanelSelectedPosition;
    [SerializeField] private GameObject m_MivilinPortraitPrefab;
    // medal animation properties
    [SerializeField] private AudioClip m_MivilinAppearSFX;
    // variable to be able to show multiple medals at same time
    private int m_NumMedalsOpening;

    /// <summary>
    /// Title sprite id for each activity; OnViewLoaded indexes it directly, so an activity missing
    /// here throws KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<GameEnums.eActivity, string> STATUES_SPRITE_ID = new Dictionary<GameEnums.eActivity, string>()
    {
        { GameEnums.eActivity.SPRINT, "Title_Sprint" },
        { GameEnums.eActivity.HURDLE, "Title_Hurdles" },
        { GameEnums.eActivity.SKI, "Title_Ski" },
        { GameEnums.eActivity.ARCHERY, "Title_Archery" },
        { GameEnums.eActivity.BASKETBALL, "Title_Basket" },
        { GameEnums.eActivity.JUMP, "Title_Trampoline" }
    };
    
    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Reset LastMivilinUnlocked to avoid weird behavior (animation played multiple times)
        if (!SaveManager.IsInstanceNull)
        {
            SaveManager.Instance.LastMivilinUnlocked = GameEnums.eCharacter.GENERIC_MIVILIN;
        }
    }

    /// <summary>
    /// Both containers are reset to their start positions before the portraits are built, so each
    /// load begins with the grid and panel unselected.
    /// </summary>
    public override void OnViewLoaded(Dictionary<string, object> parameters)
    {
        base.OnViewLoaded(parameters);

        m_GridParent.transform.position = m_GridStartPosition.position;
        m_MivilinPanel.transform.position = m_PanelStartPosition.position;

        // Set Correct Title
        m_TitleStatues.SwitchSprite(STATUES_SPRITE_ID[ActivityManager.Instance.CurrentActivity]);

        PopulateCharacterGrid();
        
        // Fade HUD Out
        FadeController.Instance.FadeOut();
    }

    public override void OnNotify(ISubject subject, object args)
    {
        base.OnNotify(subject, args);

		// handle button clicked
		if(subject is UIButton && (int)args == (int)UIButton.eEventId.CLICKED)
		{
			string action = string.Empty;

			switch((subject as UIButton).m_UIButtonID)
			{
				case (int)MenuConstants.eMenuButtonID.HOW_TO_PLAY:
                    VOController.Instance.StopVO();
					action = "GO_TO_HOW_TO_PLAY";
					break;
				case (int)MenuConstants.eMenuButtonID.LEADERBOARD:
                    VOController.Instance.StopVO();
					action = "GO_TO_LEADERBOARD";
				    Telemetry.InGameLeaderboard_Click(ActivityManager.Instance.CurrentActivity.ToString());
					break;
			}

			// For a button id other than the two cases, action stays empty and TriggerAction still
			// receives the empty string.
			FlowManager.Instance.TriggerAction(action);
		}
        // Handle Mivilin Portrait
        if (subject is MivilinPortrait)
        {
            // A bool from a portrait is counted as one finished open sequence, balancing the
            // increments made in StartOpeningSequence.
            if (args is bool)
            {
                m_NumMedalsOpening--;
                // Example: last-unlocked and Hefty both open, so the count is 2; the first bool
                // leaves 1, the second leaves 0 and the base opening runs, but only if the view is
                // still in OPENING.
                if (m_NumMedalsOpening == 0 && m_StateId == eStateId.OPENING)
                {
                    base.StartOpeningSequence();
                }
            }
            else if(args is GameEnums.eCharacter)
            {
                GameEnums.eCharacter mivilin = (GameEnums.eCharacter)args;
                // A locked portrait only plays the locked sound; the panel keeps its previous
                // character and nothing moves.
                if (TrophiesConfig.Instance.IsCharacterUnlocked(mivilin))
                {
                    m_MivilinPanel.Mivilin = mivilin;
                    if (!m_IsMivilinPanelOpened)
                    {
                        m_IsMivilinPanelOpened = true;
                        AudioManager.Instance.PlaySFX(PANEL_OPEN_SFX);
                    }

                    // Repeated unlocked clicks tween to the same positions again and only change
                    // the character shown on the panel.
                    iTween.MoveTo(m_GridParent, m_GridSelectedPosition.position, 0.5f);
                    iTween.MoveTo(m_MivilinPanel.gameObject, m_PanelSelectedPosition.position, 0.5f);
                    // sfx
                    AudioManager.Instance.PlaySFX(UNLOCKED_MIVILIN_SFX);
                }
                else
                {
                    // sfx
                    AudioManager.Instance.PlaySFX(LOCKED_MIVILIN_SFX);
                }
            }
        }
        // Handle Select Mivilin
        if (subject is SelectMivilin)
        {
            // Commits whatever character the panel holds, which is only set by an unlocked
            // portrait click.
            ActivityManager.Instance.CurrentCharacter = m_MivilinPanel.Mivilin;
            ActivityManager.Instance.IsCharacterSelected = true;
            Telemetry.InGameMivilin_Select_Total(m_MivilinPanel.Mivilin.ToString());
            if (m_TelemetrySelectActivities.ContainsKey(ActivityManager.Instance.CurrentActivity))
            {
                m_TelemetrySelectActivities[ActivityManager.Instance.CurrentActivity](m_MivilinPanel.Mivilin.ToString());
            }

	        // When the next trophy to earn is bronze the flow goes to the how-to-play step;
	        // otherwise the view closes.
	        bool isNextTrophiesBronze =
		        TrophiesConfig.Instance.GetNextTrophy(ActivityManager.Instance.CurrentActivity) ==
		        GameEnums.eTrophy.BRONZE;
	        FlowManager.Instance.TriggerAction(isNextTrophiesBronze ? "GO_TO_HOW_TO_PLAY_UNSTACK" : "CLOSE");
        }
    }

    protected override void OnViewClosed()
    {
        base.OnViewClosed();

        // Unregisters from every portrait so closed-view portraits stop calling OnNotify.
        foreach (MivilinPortrait portrait in m_MivilinPortraits.Values)
        {
            portrait.UnregisterObserver(this);
        }
        VOController.Instance.StopVO();
    }

    protected override void StartOpeningSequence()
    {
        // GENERIC_MIVILIN marks that no character was newly unlocked, in which case the base
        // opening runs at once.
        if (SaveManager.Instance.LastMivilinUnlocked != GameEnums.eCharacter.GENERIC_MIVILIN)
        {
            // portrait of last unlocked mivilin
            m_MivilinPortraits[SaveManager.Instance.LastMivilinUnlocked].PlayOpenSequence();
            AudioManager.Instance.PlaySFX(m_MivilinAppearSFX);
            // Each open sequence started adds one to the counter; OnNotify runs the base opening
            // only when it falls back to zero.
            m_NumMedalsOpening++;

            // case of Hefty
            if(TrophiesConfig.Instance.IsCharacterUnlocked(GameEnums.eCharacter.HEFTY))
            {
                m_MivilinPortraits[GameEnums.eCharacter.HEFTY].PlayOpenSequence();
                m_NumMedalsOpening++;
            }
        }
        else
        {
            base.StartOpeningSequence();
        }
    }

    private void PopulateCharacterGrid()
    {
        int row = 0;
        int column = 0;
        // iterate through list of characters
        foreach (GameEnums.eCharacter mivilin in (GameEnums.eCharacter[])Enum.GetValues(typeof(GameEnums.eCharacter)))
        {
            // create portrait for character
            GameObject portraitGO = Instantiate(m_MivilinPortraitPrefab) as GameObject;
            MivilinPortrait portrait = portraitGO.GetComponent<MivilinPortrait>();

            portrait.SetMivilin(mivilin);
            portrait.RegisterObserver(this);

            m_MivilinPortraits.Add(mivilin, portrait);

            // add portrait to grid
            portrait.transform.parent = m_GridParent.transform;

            // figure out portrait local coordinates
            Vector3 portraitCoordinates = new Vector3((column + 0.5f - m_NumColumns / 2.0f) * m_GridSpacing.transform.localScale.x,   // portraits are centered on parent
                                                      (-row - 0.5f + m_NumRows / 2.0f) * m_GridSpacing.transform.localScale.y,
                                                      0);
            portrait.transform.localPosition = portraitCoordinates;
            
            // iterate
            column = (column + 1) % m_NumColumns;
            if (column == 0) row++;		
        }
    }
}
