/*
 * Runs a time-based trophy goal: it prints the live time each frame and, once the time exceeds the
 * target, plays the fail animation once. Its completion callback then hides the trophy icon and
 * the target text and fires the fail puff. SetTimeToBeat has to run before the first Update,
 * because a target of 0 is exceeded by any positive time.
 */
using UnityEngine;

public class TimeTrophyManager : MonoBehaviour
{
    public TextMesh m_CurrentTimeText;
    public TextMesh m_TimeToBeatText;
    public TrophyIcon m_TrophyIcon;

    public Animation m_TrophyFailAnimation;

    public ParticleSystem m_FailPuff;

    private float m_TimeToBeat;
    private bool m_IsFailAnimationStarted;
    
	// Use this for initialization
    public void Awake()
    {
        m_CurrentTimeText.text = string.Empty;
        m_TimeToBeatText.text = string.Empty;
    }
	
	// Update is called once per frame
    public void Update()
    {
        m_CurrentTimeText.text = string.Format("{0:0.0}", Mathf.Clamp(ActivityManager.Instance.CurrentScore, 0, 999.9f));
        // Strictly greater, so finishing exactly on the target time is not a failure.
        if (!m_IsFailAnimationStarted && ActivityManager.Instance.CurrentScore > m_TimeToBeat)
        {
            PlayFailAnimation();
        }
    }

    // Designed to be called at the beginning of the activity
    public void SetTrophyToWin(GameEnums.eTrophy trophyToWin)
    {
        m_TrophyIcon.Trophy = trophyToWin;
    }

    public void SetTimeToBeat(float timeToBeat)
    {
        m_TimeToBeat = timeToBeat;
        // Clamped like the live time, so a target over 999.9 is shown as 999.9 while the
        // comparison uses the full value.
        m_TimeToBeatText.text = string.Format("{0:0.0}", Mathf.Clamp(m_TimeToBeat, 0, 999.9f));
    }

    // Animation callback
    public void OnTrophyFailAnimationCompleted()
    {
        m_TrophyIcon.gameObject.SetActive(false);
        m_TimeToBeatText.gameObject.SetActive(false);
        
        m_FailPuff.Play();
    }
    

    private void PlayFailAnimation()
    {
        m_TrophyFailAnimation.Play();

        // The latch keeps Update from restarting the fail animation on later frames.
        m_IsFailAnimationStarted = true;

    }
}
