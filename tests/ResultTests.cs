using System.Collections.Generic;
using System.IO;
using Xunit;

[Collection("engine")]
public class ResultTests
{
	[Theory]
	// A score reaching the score to beat earns the trophy handed and unlocks its Mivilin; a point short keeps nothing.
	[InlineData(GameEnums.eActivity.ARCHERY, GameEnums.eActivityMode.WIN_TROPHY, 100f, -1, GameEnums.eTrophy.BRONZE)]
	[InlineData(GameEnums.eActivity.ARCHERY, GameEnums.eActivityMode.WIN_TROPHY, 99f, -1, GameEnums.eTrophy.NONE)]
	// A time at the time to beat wins; a slower one keeps nothing.
	[InlineData(GameEnums.eActivity.SPRINT, GameEnums.eActivityMode.WIN_TROPHY, 100f, -1, GameEnums.eTrophy.BRONZE)]
	[InlineData(GameEnums.eActivity.SPRINT, GameEnums.eActivityMode.WIN_TROPHY, 100.5f, -1, GameEnums.eTrophy.NONE)]
	// A new leaderboard position keeps the final score as the best; none keeps nothing.
	[InlineData(GameEnums.eActivity.ARCHERY, GameEnums.eActivityMode.BEAT_LEADERBOARD, 340f, 0, GameEnums.eTrophy.NONE)]
	[InlineData(GameEnums.eActivity.ARCHERY, GameEnums.eActivityMode.BEAT_LEADERBOARD, 100f, -1, GameEnums.eTrophy.NONE)]
	public void TheResultScreenKeepsWhatTheRunWon(GameEnums.eActivity activity, GameEnums.eActivityMode mode, float finalScore, int position, GameEnums.eTrophy kept)
	{
		string save = Path.GetTempFileName();
		GameScene.StartWorld(save);
		ActivityManager.Instance.CurrentActivity = activity;
		FlowManager.Instance.TriggerAction("GO_TO_GAME_RESULT", new Dictionary<string, object>
		{
			{ GameConfig.StateData.FIELD_ACTIVITY_MODE, mode },
			{ GameConfig.StateData.FIELD_SCORE_TO_BEAT, 100f },
			{ GameConfig.StateData.FIELD_LEADERBOARD_SCORE, finalScore },
			{ GameConfig.StateData.FIELD_TROPHY_EARNED, GameEnums.eTrophy.BRONZE },
			{ GameConfig.StateData.FIELD_MIVILIN_UNLOCKED, GameEnums.eCharacter.ARCHER_MIVILIN },
			{ GameConfig.StateData.FIELD_NEW_LEADERBOARD_POSITION, position },
		}, null);

		// Read back from the file.
		SaveManager.SavePath = save;
		float best;
		Assert.Equal(kept, SaveManager.Instance.GetEarnedTrophy(activity));
		Assert.Equal(kept != GameEnums.eTrophy.NONE ? GameEnums.eCharacter.ARCHER_MIVILIN : GameEnums.eCharacter.GENERIC_MIVILIN, SaveManager.Instance.LastMivilinUnlocked);
		Assert.Equal(position >= 0, SaveManager.Instance.TryGetBestScore(activity, out best));
		Assert.Equal(position >= 0 ? finalScore : 0f, best);
		File.Delete(save);
	}
}
