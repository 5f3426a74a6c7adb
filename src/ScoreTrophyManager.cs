/*
 * Runs a score-based trophy goal: it prints the live score every frame and, the first time the
 * score reaches the target, starts a chain of animations. The hide clip is followed by
 * OnTrophyToWinHideCompleted, which swaps the icons and plays the show clip, and then
 * OnTrophyWonShowCompleted hides the target text and fires the puff. SetScoreToBeat has to run
 * before the first Update, since an unset target of 0 is reached by any score.
 */
using UnityEngine;

public class ScoreTrophyManager : MonoBehaviour
{
    public TrophyIcon	m_TrophyWonIcon;
    public TrophyIcon	m_TrophyToWinIcon;
    public TextMesh 	m_CurrentScoreText;
    public TextMesh 	m_ScoreToBeatText;
    public AnimationClip m_TrophyToWinHide;
    public AnimationClip m_TrophyWonShow;
    public Color 		m_WinColor;
    public ParticleSystem m_WinPuff;
    

    private float m_ScoreToBeat;
    /// <summary>
    /// Latches the win so the animation and the win voice line start only once.
    /// </summary>
    private bool m_HasWinAnimationStarted;


    [SerializeField] private AudioClip m_WinPuffSFX;
	// Use this for initialization
    public void Awake()
    {
        m_TrophyWonIcon.gameObject.SetActive(false);
        m_CurrentScoreText.text = string.Empty;
        m_ScoreToBeatText.text = string.Empty;
    }
	
	// Update is called once per frame
    public void Update()
    {
        m_CurrentScoreText.text = string.Format("{0:0}", ActivityManager.Instance.CurrentScore);

        // The comparison is >=, so matching the target exactly counts as a win.
        if (!m_HasWinAnimationStarted && ActivityManager.Instance.CurrentScore >= m_ScoreToBeat)
        {
            PlayWinAnimation();
			
			VOController.Instance.PlayShuffledVO(VOConstants.IN_GAME_WIN_MEDAL);
        }
    }

    // Designed to be called at the beginning of the activity
    public void SetTrophyToWin(GameEnums.eTrophy trophyToWin)
    {
        m_TrophyWonIcon.Activity = ActivityManager.Instance.CurrentActivity;
        m_TrophyToWinIcon.Activity = ActivityManager.Instance.CurrentActivity;
        m_TrophyWonIcon.Trophy = trophyToWin;
        m_TrophyToWinIcon.Trophy = trophyToWin;
    }

    public void SetScoreToBeat(float scoreToBeat)
    {
        m_ScoreToBeat = scoreToBeat;
        m_ScoreToBeatText.text = string.Format("{0:0}", m_ScoreToBeat);
    }

    // Animation callback
    public void OnTrophyToWinHideCompleted()
    {
        m_TrophyToWinIcon.gameObject.SetActive(false);
        m_TrophyWonIcon.gameObject.SetActive(true);

        animation.Play(m_TrophyWonShow.name);
    }

    public void OnTrophyWonShowCompleted()
    {
        m_ScoreToBeatText.gameObject.SetActive(false);  

        m_WinPuff.Play();
    }
    

    private void PlayWinAnimation()
    {
        m_HasWinAnimationStarted = true;
        // Colouring the live score marks the win right away, before the animation chain finishes.
        m_CurrentScoreText.color = m_WinColor;

        animation.Play(m_TrophyToWinHide.name);

        AudioManager.Instance.PlaySFX(m_WinPuffSFX);

    }
}
