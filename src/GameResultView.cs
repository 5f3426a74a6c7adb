using System.Collections.Generic;

/// <summary>
/// The result screen, opened by the game flow with the result data (GameConfig.StateData): it keeps in the save
/// what the run won. In WIN_TROPHY mode a final score that reaches the score to beat (for a time activity, a time
/// at or under it) earns the trophy handed and unlocks the Mivilin handed; in BEAT_LEADERBOARD mode a new
/// leaderboard position keeps the final score as the player's best.
/// </summary>
public class GameResultView : View
{
	public override void OnViewLoaded(Dictionary<string, object> parameters)
	{
		base.OnViewLoaded(parameters);

		GameEnums.eActivity activity = ActivityManager.Instance.CurrentActivity;
		float finalScore = (float)parameters[GameConfig.StateData.FIELD_LEADERBOARD_SCORE];
		if ((GameEnums.eActivityMode)parameters[GameConfig.StateData.FIELD_ACTIVITY_MODE] == GameEnums.eActivityMode.WIN_TROPHY)
		{
			if (TrophiesConfig.MeetsRequirement(activity, finalScore, (float)parameters[GameConfig.StateData.FIELD_SCORE_TO_BEAT]))
			{
				SaveManager.Instance.SetEarnedTrophy(activity, (GameEnums.eTrophy)parameters[GameConfig.StateData.FIELD_TROPHY_EARNED]);
				SaveManager.Instance.LastMivilinUnlocked = (GameEnums.eCharacter)parameters[GameConfig.StateData.FIELD_MIVILIN_UNLOCKED];
			}
		}
		else if ((int)parameters[GameConfig.StateData.FIELD_NEW_LEADERBOARD_POSITION] >= 0)
		{
			SaveManager.Instance.SetBestScore(activity, finalScore);
		}
	}
}
