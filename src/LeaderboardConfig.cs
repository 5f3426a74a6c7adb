using System.Collections.Generic;

/// <summary>
/// The leaderboard of each activity: its default entries plus the player's best score from the
/// save, best first. For SPRINT and HURDLE the scores are times and the lower is the better.
/// </summary>
public class LeaderboardConfig
{
	/// <summary>
	/// Size of each activity's board.
	/// </summary>
	public const int BOARD_SIZE = 10;

	/// <summary>
	/// The entries each board starts with.
	/// </summary>
	private static readonly Dictionary<GameEnums.eActivity, float[]> DEFAULT_SCORES = new Dictionary<GameEnums.eActivity, float[]>
	{
		{ GameEnums.eActivity.ARCHERY,		new float[] { 450f, 420f, 390f, 360f, 330f, 300f, 270f, 240f, 210f, 180f } },
		{ GameEnums.eActivity.BASKETBALL,	new float[] { 60f, 55f, 50f, 45f, 40f, 36f, 32f, 28f, 24f, 20f } },
		{ GameEnums.eActivity.HURDLE,		new float[] { 8f, 8.5f, 9f, 9.5f, 10f, 10.5f, 11f, 11.5f, 12f, 12.5f } },
		{ GameEnums.eActivity.JUMP,			new float[] { 120f, 110f, 100f, 90f, 80f, 70f, 60f, 50f, 40f, 30f } },
		{ GameEnums.eActivity.SKI,			new float[] { 104f, 98f, 92f, 86f, 80f, 74f, 68f, 62f, 56f, 50f } },
		{ GameEnums.eActivity.SPRINT,		new float[] { 5.5f, 6f, 6.5f, 7f, 7.5f, 8f, 8.5f, 9f, 9.5f, 10f } },
	};

	/// <summary>
	/// One line of a board.
	/// </summary>
	public class ScoreEntry
	{
		public float m_Score;

		/// <summary>
		/// Rank on the board, 1 for the best.
		/// </summary>
		public int m_Position;

		public bool m_IsPlayerScore;
	}

	private static LeaderboardConfig m_Instance = null;

	public static LeaderboardConfig Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new LeaderboardConfig();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// True for the activities scored by time, where the lower is the better.
	/// </summary>
	public static bool IsLowerScoreBetter(GameEnums.eActivity activity)
	{
		return activity == GameEnums.eActivity.SPRINT || activity == GameEnums.eActivity.HURDLE;
	}

	/// <summary>
	/// The best count entries of the activity's board, best first, ranked from 1. The player's
	/// entry goes above default entries it ties with.
	/// </summary>
	public List<ScoreEntry> GetScores(GameEnums.eActivity activity, int count)
	{
		List<ScoreEntry> scores = new List<ScoreEntry>();
		float playerScore;
		if (SaveManager.Instance.TryGetBestScore(activity, out playerScore))
		{
			scores.Add(new ScoreEntry { m_Score = playerScore, m_IsPlayerScore = true });
		}
		foreach (float score in DEFAULT_SCORES[activity])
		{
			int index = 0;
			while (index < scores.Count && !IsBetter(activity, score, scores[index].m_Score))
			{
				index++;
			}
			scores.Insert(index, new ScoreEntry { m_Score = score });
		}

		if (scores.Count > count)
		{
			scores.RemoveRange(count, scores.Count - count);
		}
		for (int i = 0; i < scores.Count; i++)
		{
			scores[i].m_Position = i + 1;
		}
		return scores;
	}

	/// <summary>
	/// The entry the player has to beat: the player's own entry while it is on the board, else
	/// the last entry of the board.
	/// </summary>
	public ScoreEntry GetScoreToBeat(GameEnums.eActivity activity)
	{
		List<ScoreEntry> scores = GetScores(activity, BOARD_SIZE);
		ScoreEntry playerEntry = scores.Find(entry => entry.m_IsPlayerScore);
		return playerEntry != null ? playerEntry : scores[scores.Count - 1];
	}

	/// <summary>
	/// Whether the score changes the board: it beats the player's best (if any) and ranks within
	/// the first count places.
	/// </summary>
	public bool WillMakeLeaderBoard(GameEnums.eActivity activity, float score, int count)
	{
		float playerScore;
		if (SaveManager.Instance.TryGetBestScore(activity, out playerScore) && !IsBetter(activity, score, playerScore))
		{
			return false;
		}
		return GetNewPosition(activity, score) <= count;
	}

	/// <summary>
	/// The rank the score would take among the other entries: one more than the number of
	/// entries better than it (a tie goes to the player).
	/// </summary>
	public int GetNewPosition(GameEnums.eActivity activity, float score)
	{
		int position = 1;
		foreach (float other in DEFAULT_SCORES[activity])
		{
			if (IsBetter(activity, other, score))
			{
				position++;
			}
		}
		return position;
	}

	private static bool IsBetter(GameEnums.eActivity activity, float score, float other)
	{
		return IsLowerScoreBetter(activity) ? score < other : score > other;
	}
}
