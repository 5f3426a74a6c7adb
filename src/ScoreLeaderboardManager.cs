/*
 * Shows the current score and the next leaderboard rank to reach for the current activity,
 * starting just below the board and moving up as the score passes entries. The entries are read
 * once in Start; Update watches the score each frame, and OnNewPosition plays the animation, whose
 * callback OnSwitchNewPosition shows the rank actually held.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class ScoreLeaderboardManager : MonoBehaviour
{
    public TextMesh m_CurrentScoreText;
    public LeaderboardPosition m_CurrentLeaderboardPosition;
    public TextMesh m_ScoreToBeatText;
    public LeaderboardPosition m_NextLeaderboardPosition;

    private List<LeaderboardConfig.ScoreEntry> m_Scores;
    private int m_CurrentPosition;
    private int m_CurrentPositionIndex;
    private float m_ScoreToBeat;
    private int m_LastPosition;

    public void Awake()
    {
        m_CurrentScoreText.text = string.Empty;
        m_CurrentLeaderboardPosition.ResetPosition();
        m_ScoreToBeatText.text = string.Empty;
        m_NextLeaderboardPosition.ResetPosition();
    }

    public void Start()
    {
        m_Scores = LeaderboardConfig.Instance.GetScores(ActivityManager.Instance.CurrentActivity, LeaderboardConfig.BOARD_SIZE);
        // Start one place below the board: with 10 entries the position is 11, its index 10, and
        // the last real position 10.
        m_CurrentPosition = m_Scores.Count + 1;
        m_CurrentPositionIndex = m_CurrentPosition - 1;
        m_LastPosition = m_Scores.Count;
        OnNewPosition();
    }

    public void Update()
    {
        m_CurrentScoreText.text = string.Format("{0:0}", ActivityManager.Instance.CurrentScore);

        // The check stops at position 1, because no score is left to beat.
        if (m_CurrentPosition > 1 && ActivityManager.Instance.CurrentScore >= m_ScoreToBeat)
        {
            m_CurrentPosition = GetCurrentPosition(ActivityManager.Instance.CurrentScore);
            m_CurrentPositionIndex = m_CurrentPosition - 1;
            OnNewPosition();
        }
    }

    // Callback from animation
    public void OnSwitchNewPosition()
    {
        // Position Count + 1 means off the board, so the rank display is cleared rather than
        // showing it.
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

        if (m_CurrentPosition > 1)
        {
            m_NextLeaderboardPosition.SetPosition(m_CurrentPosition - 1);
        }
        else
        {
            m_NextLeaderboardPosition.ResetPosition();
        }

        if (m_CurrentPosition > 1)
        {
            // The score to beat belongs to the place just above: with scores 500, 400 and 300 at
            // position 3 this reads m_Scores[1], 400.
            int index = m_CurrentPositionIndex - 1;
            m_ScoreToBeat = m_Scores[index].m_Score;
            m_ScoreToBeatText.text = string.Format("{0:0}", m_ScoreToBeat);
        }
        else
        {
            m_ScoreToBeatText.text = string.Empty;
        }
    }

    /// <summary>
    /// Returns the position of the first entry the score meets or exceeds, so it relies on m_Scores
    /// being ordered best first; e.g. 350 against 500, 400, 300 gives position 3.
    /// </summary>
    private int GetCurrentPosition(float score)
    {
        foreach (LeaderboardConfig.ScoreEntry entry in m_Scores)
        {
            if (score >= entry.m_Score)
            {
                return entry.m_Position;
            }
        }

        return m_Scores.Count + 1;
    }
}
