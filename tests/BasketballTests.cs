using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class BasketballTests
{
	[Fact]
	public void SwipesScoreWithSwishStreakAndWallMultipliersUntilTheTimerEnds()
	{
		// Swish, swish, swish off the right wall, too short, swish with the money ball (the first new ball), wide miss.
		GameScene scene = BasketballScene.Play(BasketballScene.DEFAULT_SWIPES, Path.GetTempFileName());
		BasketballContext context = (BasketballContext)scene.m_Activity;

		// A swish is 4 points, times (ball multiplier + streak multiplier - 1): 4x1, 4x2 (streak 2),
		// 4x(2+3-1) (wall multiplier 2, streak 3), then the short swipe resets the streak: 4x(3+1-1) (money ball).
		Assert.Equal(4, context.m_NumberBaskets);
		Assert.Equal(4f + 8f + 16f + 12f, ActivityManager.Instance.CurrentScore);
		Assert.Equal(0, context.m_CurrentStreak);
		Assert.True(context.GameTimer.IsDone);
		Assert.True(Time.time > 30f);
		Assert.Equal(40f, GameScene.s_Result[GameConfig.StateData.FIELD_LEADERBOARD_SCORE]);
	}
}
