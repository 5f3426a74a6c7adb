/*
 * Shows the live time and the next leaderboard time to stay under for a timed activity, starting
 * in first place and dropping as time passes entries. Entries are read once in Start, Update
 * compares the time each frame, OnNewPosition refreshes the next rank and the time to beat, and
 * the animation callback OnSwitchNewPosition shows the rank held.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeLeaderboardManager : MonoBehaviour
{
    public TextMesh m_CurrentTimeText;
    public LeaderboardPosition m_CurrentLeaderboardPosition;
    public TextMesh m_TimeToBeatText;
    public LeaderboardPosition m_NextLeaderboardPosition;
        
    private List<LeaderboardConfig.ScoreEntry> m_Scores;

    private int m_CurrentPosition;
    private int m_CurrentPositionIndex;
    private float m_TimeToBeat;
    private float m_LastPosition;

    public void Awake()
    {
        m_CurrentTimeText.text = string.Empty;
        m_CurrentLeaderboardPosition.ResetPosition();
        m_TimeToBeatText.text = string.Empty;
        m_NextLeaderboardPosition.ResetPosition();
    }

    public void Start()
    {
        m_Scores = LeaderboardConfig.Instance.GetScores(ActivityManager.Instance.CurrentActivity, LeaderboardConfig.BOARD_SIZE); 
        m_LastPosition = m_Scores.Count;

        m_CurrentPositionIndex = 0;
        // A run starts in first place, with index 0 pointing at the best time.
        m_CurrentPosition = 1;

        OnNewPosition();
    }

    public void Update()
    {
        // Display is clamped to 0..999.9 with one decimal, so 1234.5 shows as 999.9.
        m_CurrentTimeText.text = string.Format("{0:0.0}", Mathf.Clamp(ActivityManager.Instance.CurrentScore, 0, 999.9f));

        // Strictly greater: equalling an entry's time still keeps that place.
        if (ActivityManager.Instance.CurrentScore > m_TimeToBeat)
        {
            m_CurrentPosition = GetCurrentPosition(ActivityManager.Instance.CurrentScore);
            m_CurrentPositionIndex = m_CurrentPosition - 1;
            OnNewPosition();
        }
    }

    // Callback
    public void OnSwitchNewPosition()
    {
        if (m_CurrentPosition <= m_LastPosition)
        {
            m_CurrentLeaderboardPosition.SetPosition(m_CurrentPosition);
        }
        else
        {
            m_CurrentLeaderboardPosition.ResetPosition();
        }
    }
    
    
    private void OnNewPosition()
    {
        animation.Play();

        // The next position shown is the one below, where the time will fall to next; it is
        // cleared past the last entry.
        int position = m_CurrentPosition + 1;
        if (position <= m_LastPosition)
        {
            m_NextLeaderboardPosition.SetPosition(position);
        }
        else
        {
            m_NextLeaderboardPosition.ResetPosition();
        }

        if (m_CurrentPosition <= m_LastPosition)
        {
            // Example: times 10, 20, 30 at position 2 give a time to beat of 20.
            m_TimeToBeat = m_Scores[m_CurrentPositionIndex].m_Score;
            m_TimeToBeatText.text = string.Format("{0:0.0}", Mathf.Clamp(m_TimeToBeat, 0, 999.9f));
        }
        else
        {
            // Off the board there is no time left to pass, so the lookup and animation stop.
            m_TimeToBeat = float.MaxValue;
            m_TimeToBeatText.text = string.Empty;
        }
    }

    /// <summary>
    /// Returns the position of the first entry still slower than the time, relying on ascending
    /// order; e.g. 15 against 10, 20, 30 gives 2, and past 30 it gives 4, off the board.
    /// </summary>
    private int GetCurrentPosition(float time)
    {
        foreach (LeaderboardConfig.ScoreEntry entry in m_Scores)
        {
            if (time < entry.m_Score)
            {
                return entry.m_Position;
            }
        }

        return m_Scores.Count + 1;
    }
}
