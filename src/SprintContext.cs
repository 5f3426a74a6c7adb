/*
 * Holds the sprint scene's shared references and settings. Its loading state runs first, and
 * Initialize places the controls. UpdatePhysic passes the physics step to the hurdle context.
 * UpdateVisual scrolls the parallax so that the runner's screen position reflects the active
 * boost. RefreshControls puts the boost and sprint buttons on opposite anchors according to the
 * player's handedness.
 */
using UnityEngine;

public class SprintContext : ActivityContext {
    public const string AMBIENT_LOOP_SFX = "SGAMES_IG_SFX_MivilinSprint_Ambience_LOOP";
    public const string AMBIENT_LOOP_TAG = "SPRINTLOOP";

    /// <summary>
    /// A default of 10. The loading state passes it as the fallback when it reads the configured
    /// track length.
    /// </summary>
    private float m_TrackLength = 10f;

    public MivilinHurdleContext m_MivilinHurdleContext;
    public TrackGenerator m_TrackGenerator;
    public float m_ZeroBoostPositionX;
    public TimeTrophyManager m_TimeTrophyManager;
    public TimeLeaderboardManager m_TimeLeaderboardManager;

    public TapGauge m_TapGauge;

    [SerializeField]
    private GameObject m_SprintButton;

    [SerializeField]
    private GameObject m_BoostButton;

    [SerializeField]
    private Transform m_LeftButtonAnchor;

    [SerializeField]
    private Transform m_RightButtonAnchor;

    public float TrackLength
    {
        get { return m_TrackLength; }
        set { m_TrackLength = value; }
    }

    public UIButton SprintButton
    {
        // The UIButton is looked up on every access.
        get { return m_SprintButton.GetComponent<UIButton>(); }
    }

    public override void BeginLoadingState() {
        base.BeginLoadingState();

        SetCurrentState(eSprintStateId.LOADING_STATE);
    }

    public override void Initialize() {
        base.Initialize();

        RefreshControls();
    }

    public void UpdatePhysic() {
        m_MivilinHurdleContext.UpdatePhysic();
    }

    public void UpdateVisual() {
        // Update background
        float mivilinPositionX = Mathf.Lerp(m_ZeroBoostPositionX, 0f, m_MivilinHurdleContext.ActiveBoostLevel);
        Vector3 mivilinOffset = new Vector3(m_MivilinHurdleContext.m_MivilinContainer.transform.position.x - mivilinPositionX, 0f, 0f);

        m_ParallaxController.MoveBy(mivilinOffset);
    }

    protected override void OnDestroy() {
        base.OnDestroy();
    }

    protected override void RefreshControls()
    {
        base.RefreshControls();

        // Left-handed players get the boost button on the right anchor and the sprint button on
        // the left. Right-handed players get the reverse.
        if (SaveManager.Instance.UseLeftHandedControls)
        {
            m_BoostButton.transform.parent = m_RightButtonAnchor;
            // Resetting the local position snaps each button onto its new anchor.
            m_BoostButton.transform.localPosition = Vector3.zero;

            m_SprintButton.transform.parent = m_LeftButtonAnchor;
            m_SprintButton.transform.localPosition = Vector3.zero;
        }
        else
        {
            m_BoostButton.transform.parent = m_LeftButtonAnchor;
            m_BoostButton.transform.localPosition = Vector3.zero;

            m_SprintButton.transform.parent = m_RightButtonAnchor;
            m_SprintButton.transform.localPosition = Vector3.zero;
        }
    }

}
