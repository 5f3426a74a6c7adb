/*
 * Holds the shared state of an archery round that the archery states read and write: the arrow on
 * the bow and the one in flight, throw and hit counts, the target, the score managers and the
 * sound clips. Start writes the character's name on the Mivilin. BeginLoadingState enters the
 * loading state. SpawnArrow creates each bow arrow, and RemoveThrownArrow destroys the one in
 * flight.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArcheryContext : ActivityContext
{
	/// <summary>
	/// Once m_NumberArrowsThrown reaches this, the fail state goes to the outro instead of moving
	/// the target again.
	/// </summary>
	public const int MAX_ARROW = 10;
	/// <summary>
	/// Stays -1 until a shot is fired. The aiming state writes the raw level here and the corrected
	/// level into m_PendingArrowScoreLevel.
	/// </summary>
	public int m_UncorrectedScoreLevel = -1;
    public int m_PendingArrowScoreLevel = -1;
		
	public ScoreTrophyManager m_ScoreTrophyManager;
	public ScoreLeaderboardManager m_ScoreLeaderboardManager;

	public Transform m_MivilinGlobalContainer;
	public Transform m_TargetSprite;
	public ArcheryTarget m_Target;

	public ArcheryArrow m_CurrentBowArrow;
	public ArcheryArrow m_CurrentThrownArrow;
	
	/// <summary>
	/// Incremented per arrow by the states. The fail state reads both counts to decide on its voice
	/// line and on the end of the round.
	/// </summary>
	public int m_NumberArrowsThrown;
	public int m_NumberArrowsHitTarget;
		
	public Transform m_ArrowAnchor;
	public ArcheryArrow m_ArrowTemplate;
	public ArrowsCounter m_ArrowsCounter;

	public RopeAnimation m_RopeAnimation;

	public AudioClip m_BendBowSFX;
	public AudioClip m_UnbendBowSFX;
	public List<AudioClip> m_RandomReleaseSFX;
    public List<AudioClip> m_RandomMissSFX;
    public List<AudioClip> m_SequentialHitTargetSFX;
	
	public AudioClip m_LoopMoveTargetStartSFX;
	public AudioClip m_LoopMoveTargetLoopSFX;
	public AudioClip m_LoopMoveTargetEndSFX;
	
	private bool m_WaitingToOutro = false;
	public bool WaitingToOutro
	{
		get { return m_WaitingToOutro; }
		set { m_WaitingToOutro = value; }
	}
	
	[HideInInspector]
	public bool m_CanPlayInactivityVO = true;
	
	private bool m_PlayHints = true;
    public bool PlayHints
    {
        get { return m_PlayHints; }
        set { m_PlayHints = value; }
    }
	
	protected override void Start () {
		base.Start();
		InitializeMivilin();
    }
	
    protected override void OnDestroy()
    {
        base.OnDestroy();
        if(!AnimatedScoreManager.IsInstanceNull)
        {
            AnimatedScoreManager.Instance.Clear();
        }
    }
	
	public override void BeginLoadingState ()
	{
		base.BeginLoadingState ();
		
		SetCurrentState(eArcheryStateId.LOADING_STATE);
    }
    
    public void SpawnArrow()
    {
        GameObject newArrow = GameObject.Instantiate(m_ArrowTemplate.gameObject) as GameObject;
        newArrow.transform.parent = m_ArrowAnchor;
        newArrow.transform.localEulerAngles = Vector3.zero;
        newArrow.transform.localScale = Vector3.one;
        newArrow.SetActive(true);
        
        ArcheryArrow archeryArrow = newArrow.GetComponent<ArcheryArrow>();
        
        // With zero local rotation and unit scale, negating the visual's local offset puts the
        // visual exactly on m_ArrowAnchor. For example, a visual at (0.5, 0, 0) puts the arrow
        // root at (-0.5, 0, 0).
        newArrow.transform.localPosition = -archeryArrow.m_Visual.transform.localPosition;
        
        m_CurrentBowArrow = archeryArrow;
    }
    
    /// <summary>
    /// Does nothing when no thrown arrow is set. It clears the reference after destroying the
    /// arrow, so a second call also does nothing.
    /// </summary>
    public void RemoveThrownArrow()
    {
		if (m_CurrentThrownArrow != null)
		{
			Destroy(m_CurrentThrownArrow.gameObject);
			m_CurrentThrownArrow = null;
		}
    }
		
	/// <summary>
	/// Shows the character name on the Mivilin when it has a TextMesh child.
	/// </summary>
	private void InitializeMivilin()
	{
		if (Mivilin.GetComponentInChildren<TextMesh>() != null)
		{
			Mivilin.GetComponentInChildren<TextMesh>().text = ActivityManager.Instance.CurrentCharacter.ToString();
		}
	}
}
