/// <summary>
/// Keys shared between the game flow and the screens it opens.
/// </summary>
public class GameConfig
{
	/// <summary>
	/// Keys of the result data the game flow hands to the result screen.
	/// </summary>
	public class StateData
	{
		public const string FIELD_ACTIVITY_MODE = "ActivityMode";
		public const string FIELD_SCORE_TO_BEAT = "ScoreToBeat";
		public const string FIELD_LEADERBOARD_SCORE = "LeaderboardScore";
		public const string FIELD_TROPHY_EARNED = "TrophyEarned";
		public const string FIELD_MIVILIN_UNLOCKED = "MivilinUnlocked";
		public const string FIELD_NEW_LEADERBOARD_POSITION = "NewLeaderboardPosition";
	}
}
