/*
 * These tests check data read from the save and the fixed configs: trophy progress and activity
 * mode, the ActivityManager singleton, trophy and leaderboard ranking, jump physics, and the
 * voice-line repeat limit. UseSave points SaveManager at a fresh temp file, so each call replaces
 * what the singletons read next.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class DataTests
{
	/// <summary>Points the save at a temp file holding the lines.</summary>
	static void UseSave(params string[] lines)
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, lines);
		SaveManager.SavePath = path;
	}

	[Fact]
	public void NextTrophyAndModeComeFromTheSave()
	{
		Host.Reset();
		ActivityManager.Instance.CurrentActivity = GameEnums.eActivity.ARCHERY;
		// An empty save means nothing has been won yet, so bronze is next.
		UseSave();
		Assert.Equal(GameEnums.eTrophy.BRONZE, TrophiesConfig.Instance.GetNextTrophy(GameEnums.eActivity.ARCHERY));
		UseSave("Trophy.ARCHERY=SILVER");
		Assert.Equal(GameEnums.eTrophy.GOLD, TrophiesConfig.Instance.GetNextTrophy(GameEnums.eActivity.ARCHERY));
		// The mode follows CurrentActivity, which was set to ARCHERY above.
		Assert.Equal(GameEnums.eActivityMode.WIN_TROPHY, ActivityManager.Instance.GetCurrentActivityMode());
		UseSave("Trophy.ARCHERY=GOLD");
		Assert.Equal(GameEnums.eTrophy.NONE, TrophiesConfig.Instance.GetNextTrophy(GameEnums.eActivity.ARCHERY));
		Assert.Equal(GameEnums.eActivityMode.BEAT_LEADERBOARD, ActivityManager.Instance.GetCurrentActivityMode());
	}

	[Fact]
	public void ASecondActivityManagerDestroyedLeavesTheFirstInPlace()
	{
		Host.Reset();
		ActivityManager.Instance.CurrentActivity = GameEnums.eActivity.SKI;
		// A second ActivityManager is made and destroyed, and the following Step lets the destroy
		// take effect.
		Object.Destroy(new GameObject("ActivityManager").AddComponent<ActivityManager>().gameObject);
		Host.Step();

		Assert.Equal(GameEnums.eActivity.SKI, ActivityManager.Instance.CurrentActivity);
	}

	[Fact]
	public void TrophiesAndLeaderboardRankScoresHighAndTimesLow()
	{
		UseSave("BestScore.SPRINT=6.2");
		TrophiesConfig trophies = TrophiesConfig.Instance;
		float points = trophies.GetTrophyRequirement(GameEnums.eActivity.ARCHERY, GameEnums.eTrophy.BRONZE);
		float time = trophies.GetTrophyRequirement(GameEnums.eActivity.SPRINT, GameEnums.eTrophy.BRONZE);
		// Archery needs at least the required points, so exactly the requirement wins and one
		// point less does not. Sprint needs a time at or under the requirement, so one second
		// under wins and one second over does not.
		Assert.True(trophies.CanWinNextTrophy(GameEnums.eActivity.ARCHERY, points));
		Assert.False(trophies.CanWinNextTrophy(GameEnums.eActivity.ARCHERY, points - 1));
		Assert.True(trophies.CanWinNextTrophy(GameEnums.eActivity.SPRINT, time - 1));
		Assert.False(trophies.CanWinNextTrophy(GameEnums.eActivity.SPRINT, time + 1));

		LeaderboardConfig board = LeaderboardConfig.Instance;
		// A score one above the third-best takes position 3, counted from 1.
		float third = board.GetScores(GameEnums.eActivity.ARCHERY, 10)[2].m_Score;
		Assert.Equal(3, board.GetNewPosition(GameEnums.eActivity.ARCHERY, third + 1));
		Assert.True(board.WillMakeLeaderBoard(GameEnums.eActivity.ARCHERY, third + 1, 10));
		Assert.False(board.WillMakeLeaderBoard(GameEnums.eActivity.ARCHERY, 0f, 10));

		// SPRINT: the player's 6.2 s is third, behind 5.5 s and 6 s; a slower time does not beat it.
		LeaderboardConfig.ScoreEntry player = board.GetScoreToBeat(GameEnums.eActivity.SPRINT);
		Assert.True(player.m_IsPlayerScore);
		Assert.Equal(3, player.m_Position);
		// 5.9 s falls between 5.5 s and 6 s, so it ranks second.
		Assert.Equal(2, board.GetNewPosition(GameEnums.eActivity.SPRINT, 5.9f));
		Assert.True(board.WillMakeLeaderBoard(GameEnums.eActivity.SPRINT, 5.9f, 10));
		Assert.False(board.WillMakeLeaderBoard(GameEnums.eActivity.SPRINT, 7f, 10));
	}

	[Fact]
	public void JumpReachesTheAskedHeight()
	{
		// Fixed 60 fps steps make the integrated height repeatable.
		Time.deltaTime = 1f / 60f;
		PhysicUpdateData data = new PhysicUpdateData();
		data.velocity.y = PhysicsController.GetVelocityForHeight(3f);
		float height = 0f;
		// The loop integrates until the apex, where the upward velocity runs out, and adds up each
		// step's rise.
		while (data.velocity.y > 0f)
		{
			PhysicsController.UpdatePhysicData(data, true, Vector3.zero);
			height += data.deltaPosition.y;
			// World units are 100 times deltaPosition, checked to 3 decimal places.
			Assert.Equal(data.deltaPosition.y * 100f, data.deltaPositionInWorldUnits.y, 3);
		}
		// The precision of 2 means the summed rise must round to 3.00.
		Assert.Equal(3f, height, 2);
	}

	[Fact]
	public void VoiceLineIsRefusedInsideItsRepeatTime()
	{
		Host.Reset();
		// The line has a repeat time of 60 s, so a second play 30 s later is refused and one at 61
		// s is accepted.
		VOController.sVOInfo line = new VOController.sVOInfo("RepeatTestLine", false, false, 60f);
		Assert.True(VOController.Instance.PlayVO(line));
		Engine.Step(30f);
		Assert.False(VOController.Instance.PlayVO(line));
		Engine.Step(31f);
		Assert.True(VOController.Instance.PlayVO(line));
	}
}
