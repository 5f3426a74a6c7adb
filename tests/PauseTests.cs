/*
 * Pauses a jump game and checks that its clock holds still, then uses the debug trophy button to
 * force a result and checks what it records.
 */
using System.IO;
using Xunit;

[Collection("engine")]
public class PauseTests
{
	[Fact]
	public void TheClockStandsStillWhileThePauseScreenIsOpenAndTheTrophyButtonForcesGold()
	{
		GameScene.StartWorld(Path.GetTempFileName());
		JumpContext jump = JumpScene.Open();

		float[] clock = PauseScene.Pause(jump, 3f);
		// The first two readings must match, and the second must lead the third by roughly one.
		Assert.Equal(clock[0], clock[1]);
		Assert.InRange(clock[1] - clock[2], 0.9f, 1.1f);

		PauseScene.PressDebugButton(jump, UIDebugBar.TROPHY_BUTTON_ID);
		// A forced win: gold, with 110 percent of gold's 60 points.
		Assert.Equal(GameEnums.eTrophy.GOLD, GameScene.s_Result[GameConfig.StateData.FIELD_TROPHY_EARNED]);
		// Besides gold, the forced win records GREEDY_MIVILIN as unlocked.
		Assert.Equal(GameEnums.eCharacter.GREEDY_MIVILIN, GameScene.s_Result[GameConfig.StateData.FIELD_MIVILIN_UNLOCKED]);
		Assert.Equal(66f, GameScene.s_Result[GameConfig.StateData.FIELD_LEADERBOARD_SCORE]);
	}
}
