using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Pack displayed in the main menu in the boat room
/// There is 3 packs stacked to display all the trophies
/// </summary>
public class LockablePack : ViewComponent
{
    /// <summary>
    /// Animation speed for reveal animation
    /// </summary>
    private const float SCROLL_SPEED = 1400f;

    /// <summary>
    /// The select glow animation time.
    /// </summary>
    private const float SELECT_GLOW_ANIMATION_TIME = 0.1f;

    /// <summary>
    /// Generic icon name for the video icon
    /// </summary>
    private const string MOVIE_SPRITE_ICON_NAME = "movie";

    /// <summary>
    /// Sprite name looked up on the movie button icon when the pack is not purchased, replacing the
    /// movie icon with a lock.
    /// </summary>
    private const string LOCK_SPRITE_ICON_NAME = "Lock";

    /// <summary>
    /// Called when reveal animation is finished
    /// </summary>
    public OnRevealAnimationCompleted m_OnRevealAnimationCompleted;

    /// <summary>
    /// Animation reaching the final reveal
    /// </summary>
    public Animation m_ShakeStatueAnimation;

    /// <summary>
    /// Rock statue sprite
    /// </summary>
    public BudgeSprite m_RockStatue;

    /// <summary>
    /// Colored PNG statue sprite
    /// </summary>
    public BudgeSprite m_ColoredStatue;

    /// <summary>
    /// Metal Statue, the last stage when you get a trophy
    /// </summary>
    public GameObject m_MetalStatue;

    /// <summary>
    /// Shader animated statue (an animation will hide the item slowly)
    /// </summary>
    public GameObject m_CutoutStatue;

    /// <summary>
    /// Unified Statue sprite for the budge
    /// </summary>
    public BudgeSprite m_Statue;

    /// <summary>
    /// Unified Silhouette sprite for the budge
    /// </summary>
    public BudgeSprite m_Silhouette;

    /// <summary>
    /// Bronze trophy earned
    /// </summary>
    public TrophyIcon m_BronzeTrophy;

    /// <summary>
    /// Silver trophy earned
    /// </summary>
    public TrophyIcon m_SilverTrophy;

    /// <summary>
    /// Gold trophy earned
    /// </summary>
    public TrophyIcon m_GoldTrophy;

    /// <summary>
    /// Holder of trophies
    /// </summary>
    public BudgeSprite m_TrophyHolder;

    /// <summary>
    /// The movie button containing the icons
    /// </summary>
    public BudgeSprite m_MovieButton;

    /// <summary>
    /// The sprite of the play movie icon
    /// </summary>
    public BudgeSprite m_MovieButtonIcon;

    /// <summary>
    /// The glow sprite
    /// This is budge
    /// </summary>
    public BudgeSprite m_Glow;

    /// <summary>
    /// The glow animation.
    /// </summary>
    public ColorAnimation m_GlowColorAnimation;

    /// <summary>
    /// The particle systems when revealing
    /// </summary>
    public List<ParticleSystem> m_RevealParticleSystem = new List<ParticleSystem>();

    /// <summary>
    /// Template leaderboard position
    /// </summary>
    public LeaderboardIcon m_LeaderboardIcon;

    /// <summary>
    /// The pack name Localized (use to be in budge, but some people asked us for localization)
    /// </summary>
    public LocalizedText m_Title;

    /// <summary>
    /// Default pack shader
    /// </summary>
    public Shader m_DefaultShader;

    /// <summary>
    /// The colour ramp shader
    /// </summary>
    public Shader m_ColourRampShader;

    /// <summary>
    /// The bronze ramp texture
    /// </summary>
    public Texture2D m_BronzeRampTexture;

    /// <summary>
    /// The silver ramp texture
    /// </summary>
    public Texture2D m_SilverRampTexture;

    /// <summary>
    /// The gold ramp texture
    /// </summary>
    public Texture2D m_GoldRampTexture;

    /// <summary>
    /// This is the pack button to launch the activity (or go to the store)
    /// </summary>
    public UIButton m_PackButton;

    /// <summary>
    /// The associated activity
    /// </summary>
    public GameEnums.eActivity m_Activity;

    /// <summary>
    /// Cutout value between 1 and 0
    /// This will animate the progression between silhouette and colored statue
    /// </summary>
    public float m_AnimatedCutoutRatio = 1.0f;

    /// <summary>
    /// Flags for glow
    /// </summary>
    private bool m_FadeInGlow = false;

    /// <summary>
    /// Value fo glow fading
    /// </summary>
    private float m_FadeInGlowValue = 0.0f;

    /// <summary>
    /// The scroller component.
    /// </summary>
    private ScrollItemController m_scroller;

    /// <summary>
    /// The parameters when we created the view
    /// Used to check if we came back from activity
    /// </summary>
    private Dictionary<string, object> m_Parameters;

    /// <summary>
    /// Called when the component is loaded
    /// Updates the sprite based on status
    /// </summary>
    /// <param name="parameters">Parameters passed by the flowmanager</param>
    public override void OnViewLoaded(Dictionary<string, object> parameters)
    {
        // The base call runs first so the view is fully set up before this pack subscribes to
        // store events and reads trophy state.
        base.OnViewLoaded(parameters);

        // register event
        InAppStore.Instance.m_PurchaseSucceeded += HandleOnPurchaseSucceeded;
        // Both handlers must be removed in OnDestroy, otherwise the store singleton keeps calling
        // into a destroyed pack.
        InAppStore.Instance.m_RestoreSucceeded += HandleOnRestoreSucceeded;

        // We want to differentiate the leaderboard per activity to avoid confusion, so we are making it mutable for each pack
        m_BronzeTrophy.Activity = m_Activity;
        // The trophy icons must know their activity before UpdateSprites runs, since they show
        // per-activity data.
        m_SilverTrophy.Activity = m_Activity;
        m_GoldTrophy.Activity = m_Activity;

        // Stored before UpdateSprites, which reads "TrophyEarned" and "NewLeaderboardPosition"
        // from these parameters.
        m_Parameters = parameters;
        UpdateSprites();

        // Looked up after UpdateSprites; OnNotify relies on it being non-null when the button
        // fires.
        m_scroller = GetComponentInParent<ScrollItemController>();
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    protected override void OnDestroy()
    {
        // unregister event
        base.OnDestroy();

        // The store singleton may already be gone during scene teardown, so it is checked rather
        // than created again just to unsubscribe.
        if (!InAppStore.IsInstanceNull)
        {
            InAppStore.Instance.m_PurchaseSucceeded -= HandleOnPurchaseSucceeded;
            InAppStore.Instance.m_RestoreSucceeded -= HandleOnRestoreSucceeded;
        }
    }

    /// <summary>
    /// Called when the view needs to update the animated cutout statue
    /// </summary>
    /// <remarks>
    /// As this is a 3D game object it will not process on the parent canvas
    /// So we need to put stuff in there
    /// </remarks>
    public void Update()
    {
        // While paused, neither the cutout value nor the glow fade advances.
        if (PauseManager.Instance.IsPaused == true)
        {
            return;
        }

        // Set cutout value for the activity animation
        m_CutoutStatue.renderer.material.SetFloat("_Cutout", m_AnimatedCutoutRatio);

        // Fade in code
        if (m_FadeInGlow == true && m_FadeInGlowValue < 1.0f)
        {
            // The rate of 10 per second takes the glow from 0 to 1 in about 0.1 s, e.g. 6 frames
            // at 60 fps.
            m_FadeInGlowValue += Time.deltaTime * 10.0f;
            // The clamp keeps the alpha in 0..1 when a large frame delta overshoots.
            m_FadeInGlowValue = Mathf.Clamp(m_FadeInGlowValue, 0.0f, 1.0f);
        }
        else if (m_FadeInGlow == false && m_FadeInGlowValue > 0.0f)
        {
            m_FadeInGlowValue -= Time.deltaTime * 10.0f;
            m_FadeInGlowValue = Mathf.Clamp(m_FadeInGlowValue, 0.0f, 1.0f);
        }

        // Written every frame so the glow alpha follows the fade value even when no fade is in
        // progress.
        m_GlowColorAnimation.m_Color.a = m_FadeInGlowValue;
    }

    /// <summary>
    /// Notifies the specified subject.
    /// </summary>
    /// <param name="subject">Subject.</param>
    /// <param name="args">Arguments.</param>
    public override void OnNotify(ISubject subject, object args)
    {
        // Cancel is checked first so that releasing outside the button clears the glow and does
        // not fire the action.
        if (m_PackButton.IsCanceled(subject, args) == true)
        {
            m_FadeInGlow = false;
        }
        else if (m_PackButton.IsDown(subject, args) == true)
        {
            m_FadeInGlow = true;
        }
        else if (m_PackButton.IsFired(subject, args) == true)
        {
            // A press on a pack that is not the selected one only scrolls it into the centre; a
            // second press is needed to start or buy.
            if (m_scroller.GetSelectedComponent().m_ItemId != m_Activity.ToString())
            {
                m_scroller.ScrollTo(SCROLL_SPEED, m_Activity.ToString(), true, false);
                m_FadeInGlow = false;
                // The return skips telemetry, so scroll-only presses are not logged as selections.
                return;
            }

            // weird bt but simple, easier to keep assets name matching
            string packName = m_Activity.ToString() + "_PACK";

            // Log telemetry
            if (GenericFunctions.HasPurchasedContent() == true)
            {
                Telemetry.MainMenuEvent_Selected_Paid(m_Activity.ToString());
            }
            else
            {
                Telemetry.MainMenuEvent_Selected_Trial(m_Activity.ToString());
            }

            // Start the activity when it's unlocked
            if (CustomLockableItem.IsItemUnlocked(packName))
            {
                // The current activity is set before the fade callback runs, because the callback
                // reads it to choose the trigger action.
                ActivityManager.Instance.CurrentActivity = m_Activity;

                // The callback clears itself after running so a later fade does not launch the
                // activity again.
                FadeController.Instance.m_OnFadeCompleted = delegate ()
                {
                    FlowManager.Instance.TriggerAction(ActivityManager.Instance.GetCurrentActivityTriggerAction(), null, null);

                    FadeController.Instance.m_OnFadeCompleted = null;
                };
                FadeController.Instance.DelayFadeIn();
                ActivityManager.Instance.CurrentActivity = m_Activity;
                // VOConstants.ACTIVITY_SELECTION must hold an entry for every activity that can be
                // unlocked, or the indexer throws.
                VOController.Instance.PlayShuffledVO(VOConstants.ACTIVITY_SELECTION[m_Activity]);
            }
            // Buy the pack
            else
            {
                // Set here too so the tutorial or store screen knows which activity was chosen.
                ActivityManager.Instance.CurrentActivity = m_Activity;
                // When the config key is missing, the default is true, so the tutorial video is
                // shown before the store.
                if ((ConfigurationManager.Instance.GetBoolValue("ShowTutorialVideoBeforeStore", true)))
                {
                    Dictionary<string, object> parameters = new Dictionary<string, object>();
                    parameters.Add("TutorialGoToStore", true);
                    FlowManager.Instance.TriggerAction("GO_TO_HOW_TO_PLAY", parameters, null);
                }
                else
                {
                    // The product name follows the same "<activity>_PACK" pattern as packName
                    // above.
                    GenericFunctions.GoToStore(m_Activity.ToString() + "_PACK");
                }
            }
        }
    }

    /// <summary>
    /// Enables the next tophy
    /// </summary>
    public void AnimatedNextTrophy()
    {
        // Set next ramp texture
        GameEnums.eTrophy earnedTrophy = TrophiesConfig.Instance.GetCurrentTrophy(m_Activity);
        // NONE and any other value leave the ramp texture unchanged.
        switch (earnedTrophy)
        {
            case GameEnums.eTrophy.BRONZE:
                m_CutoutStatue.renderer.material.SetTexture("_RampTex", m_BronzeRampTexture);
                break;
            case GameEnums.eTrophy.SILVER:
                m_CutoutStatue.renderer.material.SetTexture("_RampTex", m_SilverRampTexture);
                break;
            case GameEnums.eTrophy.GOLD:
                m_CutoutStatue.renderer.material.SetTexture("_RampTex", m_GoldRampTexture);
                break;
            default:
                break;
        }

        // Display statue
        m_CutoutStatue.SetActive(true);

        // Good statue, now animate the cutout parameter
        gameObject.animation.Play();

        // The shake and particles start together with the cutout animation;
        // RevealAnimationCompleted stops the particles.
        PlayShakeAnimation();
    }

    /// <summary>
    /// Plays the shake animation for the next trophy.
    /// </summary>
    public void PlayShakeAnimation()
    {
        m_ShakeStatueAnimation.Play();
        // Every entry of the list must be non-null, since each one is played without a check.
        m_RevealParticleSystem.ForEach(p => p.Play());
    }

    /// <summary>
    /// Stops the shake animation.
    /// </summary>
    public void StopShakeAnimation()
    {
        // The shake moves the transform, so it is put back to the origin after stopping to keep it
        // from staying offset.
        m_ShakeStatueAnimation.Stop();

        // Reset position to 0,0,0
        m_ShakeStatueAnimation.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Event received from the animation when the reveal cutout is completed.
    /// </summary>
    public void RevealAnimationCompleted()
    {
        // Cleanup revealing animation on completion
        m_RevealParticleSystem.ForEach(p => p.Stop());

        // The callback is optional, so no listener is required.
        if (m_OnRevealAnimationCompleted != null)
        {
            m_OnRevealAnimationCompleted();
        }
    }

    /// <summary>
    /// Hides the statue base.
    /// </summary>
    /// <remarks>
    /// Called when animation is done to avoid getting rock statue back
    /// </remarks>
    public void HideStatueBase()
    {
        // Without this, a later UpdateSprites or leftover state could show the rock or coloured
        // base under the revealed metal statue.
        m_RockStatue.gameObject.SetActive(false);
        m_ColoredStatue.gameObject.SetActive(false);
    }

    /// <summary>
    /// Updates the leadeboard position.
    /// </summary>
    public void UpdateLeaderboardPosition()
    {
        // The rank icon replaces the trophy holder and movie button only when the entry to beat is
        // the player's own score.
        LeaderboardConfig.ScoreEntry score = LeaderboardConfig.Instance.GetScoreToBeat(m_Activity);
        if (score.m_IsPlayerScore == true)
        {
            // Hide the movie button
            m_MovieButton.gameObject.SetActive(false);
            m_TrophyHolder.gameObject.SetActive(false);
            m_LeaderboardIcon.gameObject.SetActive(true);

            m_LeaderboardIcon.SetPosition(score.m_Position);

            // Right after returning with a new rank for this activity, the number is hidden.
            if (m_Parameters != null && m_Parameters.ContainsKey(GameConfig.StateData.FIELD_NEW_LEADERBOARD_POSITION) && ActivityManager.Instance.CurrentActivity == m_Activity)
            {
                m_LeaderboardIcon.m_PositionContainer.SetActive(false);
            }
            else
            {
                m_LeaderboardIcon.m_PositionContainer.SetActive(true);
            }
        }
        else
        {
            m_LeaderboardIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Updates the trophy.
    /// </summary>
    public void UpdateTrophy()
    {
        GameEnums.eTrophy earnedTrophy = TrophiesConfig.Instance.GetCurrentTrophy(m_Activity);

        // NONE falls through, leaving the trophy icons as they are.
        switch (earnedTrophy)
        {
            case GameEnums.eTrophy.GOLD:
                m_GoldTrophy.gameObject.SetActive(true);
                m_SilverTrophy.gameObject.SetActive(true);
                m_BronzeTrophy.gameObject.SetActive(true);
                break;

            case GameEnums.eTrophy.SILVER:
                m_GoldTrophy.gameObject.SetActive(false);
                m_SilverTrophy.gameObject.SetActive(true);
                m_BronzeTrophy.gameObject.SetActive(true);
                break;

            case GameEnums.eTrophy.BRONZE:
                m_GoldTrophy.gameObject.SetActive(false);
                m_SilverTrophy.gameObject.SetActive(false);
                m_BronzeTrophy.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Updates the sprites.
    /// </summary>
    /// <remarks>
    /// This will also display/hide the trophies for this pack
    /// If it's state locked, this mean the pack is locked
    /// Let's display the movie for it
    /// </remarks>
    public void UpdateSprites()
    {
        // Set the name of the activity
        m_Title.SetKey(m_Activity.ToString() + "_TITLE");

        // Same naming pattern as the store product and unlock key used in OnNotify.
        string packName = m_Activity.ToString() + "_PACK";
        GameEnums.eTrophy earnedTrophy = TrophiesConfig.Instance.GetCurrentTrophy(m_Activity);

        // If we are currently unlocking this pack, the statue will be updated AFTER the animation, we need to force it for now...
        if (m_Parameters != null && m_Parameters.ContainsKey(GameConfig.StateData.FIELD_TROPHY_EARNED) && ActivityManager.Instance.CurrentActivity == m_Activity)
        {
            // Steps the trophy back one tier so the statue shows the earlier state until the
            // reveal animation plays, e.g. GOLD is shown as SILVER and BRONZE as NONE.
            switch (earnedTrophy)
            {
                case GameEnums.eTrophy.BRONZE:
                    earnedTrophy = GameEnums.eTrophy.NONE;
                    break;

                case GameEnums.eTrophy.SILVER:
                    earnedTrophy = GameEnums.eTrophy.BRONZE;
                    break;

                case GameEnums.eTrophy.GOLD:
                    earnedTrophy = GameEnums.eTrophy.SILVER;
                    break;
            }
        }

        // The Content has been purchased
        if (CustomLockableItem.IsItemUnlocked(packName) == true)
        {
            // Display trophy holder
            m_MovieButton.gameObject.SetActive(false);
            // Purchased packs always show the trophy holder; UpdateLeaderboardPosition may hide it
            // again if the player holds a rank.
            m_TrophyHolder.gameObject.SetActive(true);

            switch (earnedTrophy)
            {
                case GameEnums.eTrophy.NONE:
                    // Display colored statue
                    m_RockStatue.gameObject.SetActive(false);
                    m_ColoredStatue.gameObject.SetActive(true);
                    m_MetalStatue.SetActive(false);
                    m_CutoutStatue.SetActive(false);

                    m_BronzeTrophy.gameObject.SetActive(false);
                    m_SilverTrophy.gameObject.SetActive(false);
                    m_GoldTrophy.gameObject.SetActive(false);
                    break;

                case GameEnums.eTrophy.BRONZE:
                    // Display bronze statue
                    m_RockStatue.gameObject.SetActive(false);
                    m_ColoredStatue.gameObject.SetActive(false);
                    m_MetalStatue.SetActive(true);
                    m_CutoutStatue.SetActive(false);

                    // Update shader
                    m_MetalStatue.renderer.material.SetTexture("_RampTex", m_BronzeRampTexture);

                    m_BronzeTrophy.gameObject.SetActive(true);
                    m_SilverTrophy.gameObject.SetActive(false);
                    m_GoldTrophy.gameObject.SetActive(false);
                    break;

                case GameEnums.eTrophy.SILVER:
                    // Display silver statue
                    m_RockStatue.gameObject.SetActive(false);
                    m_ColoredStatue.gameObject.SetActive(false);
                    m_MetalStatue.SetActive(true);
                    m_CutoutStatue.SetActive(false);

                    // Update shader
                    m_MetalStatue.renderer.material.SetTexture("_RampTex", m_SilverRampTexture);

                    m_BronzeTrophy.gameObject.SetActive(true);
                    m_SilverTrophy.gameObject.SetActive(true);
                    m_GoldTrophy.gameObject.SetActive(false);
                    break;

                case GameEnums.eTrophy.GOLD:
                    // Display gold statue
                    m_RockStatue.gameObject.SetActive(false);
                    m_ColoredStatue.gameObject.SetActive(false);
                    m_MetalStatue.SetActive(true);
                    m_CutoutStatue.SetActive(false);

                    // Update shader
                    m_MetalStatue.renderer.material.SetTexture("_RampTex", m_GoldRampTexture);

                    m_BronzeTrophy.gameObject.SetActive(true);
                    m_SilverTrophy.gameObject.SetActive(true);
                    m_GoldTrophy.gameObject.SetActive(true);
                    break;
            }

            // Leaderboard
            LeaderboardConfig.ScoreEntry score = LeaderboardConfig.Instance.GetScoreToBeat(m_Activity);
            // Non-player entries are skipped here; UpdateLeaderboardPosition itself would hide the
            // icon in that case.
            if (score.m_IsPlayerScore == true)
            {
                UpdateLeaderboardPosition();
            }
        }
        // Not purchased
        else
        {
            // Display Movie
            m_ColoredStatue.gameObject.SetActive(false);
            // Trophies are not hidden in this branch; they keep whatever active state they had
            // before.
            m_MovieButton.gameObject.SetActive(true);

            // Let's put lock icon instead of movie if content is not purchased
            m_MovieButtonIcon.SpriteId = m_MovieButtonIcon.GetSpriteIdFromName(LOCK_SPRITE_ICON_NAME);

            // Trophy Holder
            m_TrophyHolder.gameObject.SetActive(false);

            // Display rock statue
            m_RockStatue.gameObject.SetActive(true);
            m_MetalStatue.SetActive(false);
            m_CutoutStatue.SetActive(false);
        }

        // Update statue and silhouette values
        m_Silhouette.SpriteId = m_Statue.SpriteId;
    }

    /// <summary>
    /// Handles on purchase succeeded.
    /// </summary>
    /// <remarks>
    /// This function will be called only when a purchase is successful
    /// </remarks>
    /// <param name="productName">Product name as defined in the Store.</param>
    private void HandleOnPurchaseSucceeded(string productName)
    {
        UpdateSprites();
    }

    /// <summary>
    /// Handles on restore succeeded.
    /// </summary>
    /// <remarks>
    /// This function will be called only when a restore is successful
    /// </remarks>
    /// <param name="productNames">The product names as defined in the Store.</param>
    private void HandleOnRestoreSucceeded(List<String> productNames)
    {
        UpdateSprites();
    }

    /// <summary>
    /// Called when reveal animation is finished
    /// </summary>
    public delegate void OnRevealAnimationCompleted();
}
