/*
 * These tests play the archery activity from a temporary save with scripted drags, then check the
 * scoring, the arrow count, the choice between trophy and leaderboard mode, and the result left in
 * GameScene.s_Result. The tests belong to the xUnit "engine" collection, so they never run in
 * parallel with other tests in that collection, because they read shared singletons such as
 * ActivityManager.Instance and SaveManager.Instance.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ArcheryTests
{
	/// <summary>
	/// The file is deleted in the finally block even if Play throws, so Play must read the save
	/// before it returns.
	/// </summary>
	static ArcheryContext PlayFromSave(string save)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, save);
		try
		{
			return ArcheryScene.Play(path, ArcheryScene.DEFAULT_DRAGS);
		}
		finally
		{
			File.Delete(path);
		}
	}

	[Fact]
	public void TenArrowsScoreTheRingsTheyStickInAndEndAtTheResult()
	{
		// An empty save holds no trophy, so the run is played to win one, and bronze comes next.
		ArcheryContext archery = PlayFromSave("");

		// Each arrow in the target scores the innermost ring around its tip.
		float points = 0f;
		ArcheryArrow[] stuck = archery.m_TargetSprite.GetComponentsInChildren<ArcheryArrow>();
		foreach (ArcheryArrow arrow in stuck)
		{
			float ringPoints = 0f;
			// z is zeroed so that only the distance across the target face counts.
			Vector3 tip = arrow.m_TipAnchor.position - archery.m_Target.transform.position;
			tip.z = 0f;
			foreach (ArcheryTargetRing ring in archery.m_Target.GetComponentsInChildren<ArcheryTargetRing>())
			{
				// The radius is the x offset of the ring's right anchor from the target centre.
				// For example, an anchor at x=3 with the centre at x=1 gives a radius of 2, and a
				// tip offset of (1,1), about 1.41, falls inside it; Max keeps the highest-scoring
				// ring that contains the tip.
				float radius = ring.m_RightAnchor.position.x - archery.m_Target.transform.position.x;
				if (tip.magnitude < radius)
				{
					ringPoints = Mathf.Max(ringPoints, ring.m_Points);
				}
			}
			points += ringPoints;
		}
		Assert.InRange(stuck.Length, 1, 9);
		Assert.Equal(points, ActivityManager.Instance.CurrentScore);
		Assert.Equal(ArcheryContext.MAX_ARROW, archery.m_NumberArrowsThrown);
		Assert.All(archery.m_ArrowsCounter.m_Arrows, icon => Assert.False(icon.activeSelf));
		Assert.Equal(points, GameScene.s_Result[GameConfig.StateData.FIELD_LEADERBOARD_SCORE]);
		Assert.Equal(GameEnums.eActivityMode.WIN_TROPHY, GameScene.s_Result[GameConfig.StateData.FIELD_ACTIVITY_MODE]);
		Assert.Equal(GameEnums.eTrophy.BRONZE, SaveManager.Instance.GetEarnedTrophy(GameEnums.eActivity.ARCHERY));
	}

	[Fact]
	public void ATapThatDoesNotPullAfterAShotFiresNothing()
	{
		// A single drag is given, so the later tap has no pull to shoot with.
		ArcheryContext archery = ArcheryScene.Play(Path.GetTempFileName(), new[] { "40:7" });
		GameScene.Tap(archery.Mivilin.transform);
		Host.Run(1f);

		Assert.Equal(1, archery.m_NumberArrowsThrown);
		Assert.IsType<ArcheryAimingState>(archery.CurrentState);
	}

	[Fact]
	public void AllTrophiesWonPlaysForTheLeaderboard()
	{
		// With gold already earned, no trophy is left, so the run switches to leaderboard mode.
		ArcheryContext archery = PlayFromSave("Trophy.ARCHERY=GOLD");

		Assert.True(archery.m_ScoreLeaderboardManager.gameObject.activeSelf);
		Assert.False(archery.m_ScoreTrophyManager.gameObject.activeSelf);
		Assert.Equal(GameEnums.eActivityMode.BEAT_LEADERBOARD, GameScene.s_Result[GameConfig.StateData.FIELD_ACTIVITY_MODE]);
		Assert.Equal(ActivityManager.Instance.CurrentScore, GameScene.s_Result[GameConfig.StateData.FIELD_LEADERBOARD_SCORE]);
	}
}
