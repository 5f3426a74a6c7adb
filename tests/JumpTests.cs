using System.Collections.Generic;
using System.IO;
using Xunit;

[Collection("engine")]
public class JumpTests
{
	[Fact]
	public void FlipsScoreWithMultipliersBadLandingBreaksStreakAndTheTimerEndsTheGame()
	{
		GameScene.StartWorld(Path.GetTempFileName());
		JumpContext jump = JumpScene.Open();
		// Jump 1: two chained flips and a third still running at landing; jump 4: two flips apart; jump 5: three chained.
		List<string> log = JumpScene.Play(jump, new[] { "0.3,0.9,1.7", "-", "-", "0.3,1.5", "0.3,0.9,1.7" });

		// A flip is 2 points times its multiplier: x1 for the first two in a row, x2 for the third.
		Assert.Equal(new[] { "score: +4 -> 4", "score: +2 -> 6", "score: +2 -> 8", "score: +8 -> 16" }, log.FindAll(line => line.StartsWith("score")));
		Assert.Contains("landing: jump 1 bad (still flipping), flips 2, streak 0", log);
		Assert.Contains("landing: jump 2 good, flips 0, streak 1", log);
		Assert.Equal("time up: the mivilin jumps out", log[log.Count - 1]);
		Assert.True(jump.m_GameTimer.IsDone);
		Assert.Equal(16f, GameScene.s_Result[GameConfig.StateData.FIELD_LEADERBOARD_SCORE]);
	}

	[Fact]
	public void AFlipQueuedWhenTheLandingGoesBadIsDropped()
	{
		GameScene.StartWorld(Path.GetTempFileName());
		// Jump 1 queues a fourth flip in the last moments of the third, then lands still flipping; jump 2 flips once.
		List<string> log = JumpScene.Play(JumpScene.Open(), new[] { "0.3,0.9,1.7,2.45", "0.3" });

		Assert.Contains("landing: jump 1 bad (still flipping), flips 2, streak 0", log);
		Assert.Contains("landing: jump 2 good, flips 1, streak 1", log);
	}
}
