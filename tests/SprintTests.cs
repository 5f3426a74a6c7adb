/*
 * Runs sprint races from scripted tap input and checks each finish time against the time that
 * steady tapping's speed implies.
 */
using System.IO;
using Xunit;

[Collection("engine")]
public class SprintTests
{
	/// <summary>The race's time with this player, and the speed its steady taps give (4 taps/s: half the 8 of full speed).</summary>
	static float Race(out float expected, params string[] player)
	{
		SprintScene scene = SprintScene.Play(GameEnums.eActivity.SPRINT, SprintScene.Player.Parse(player), null, Path.GetTempFileName());
		MivilinHurdleContext runner = scene.m_Runner;
		// Tap rate at time zero as a fraction of full speed, so 4 taps/s gives 0.5.
		float ratio = SprintScene.Player.Parse(player).RateAt(0f) / 8f;
		// Track length over a speed interpolated between min and max: with ratio 0.5 the speed is
		// halfway between them.
		expected = scene.m_Sprint.TrackLength / (runner.MivilinMinSpeed + ratio * (runner.MivilinMaxSpeed - runner.MivilinMinSpeed));
		Assert.NotNull(GameScene.s_Result);
		// The activity's current score is the race's time.
		return ActivityManager.Instance.CurrentScore;
	}

	[Fact]
	public void SteadyTapsFinishInTheTimeTheirSpeedGivesSlowerTapsLaterBoostsSooner()
	{
		float expected;
		float steady = Race(out expected, "4:60");
		Assert.InRange(steady, expected, expected + 1f);

		float slowExpected;
		float slow = Race(out slowExpected, "2:60");
		Assert.InRange(slow, slowExpected, slowExpected + 1f);
		// Half the tap rate must cost more than a second.
		Assert.True(slow > steady + 1f);

		// The steady taps plus a boost line must finish over 0.2 sooner.
		float boosted = Race(out expected, "4:60", "boost:yyyyyyyy");
		Assert.True(boosted < steady - 0.2f);
	}
}
