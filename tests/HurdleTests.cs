using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class HurdleTests
{
	/// <summary>Keeps the runner's jumps, slides and penalties, with the number of the obstacle (one every 10 m) nearest where each began.</summary>
	class Recorder : MonoBehaviour
	{
		public MivilinHurdleContext m_Runner;
		public List<string> m_Moves = new List<string>();
		State m_Last;

		void LateUpdate()
		{
			State state = m_Runner.CurrentState;
			if (state != m_Last && state != null && (state.StateId.Contains("JUMP") || state.StateId.Contains("SLIDE") || state.StateId.Contains("PENALTY")))
			{
				m_Moves.Add(state.StateId + "@" + Mathf.RoundToInt(m_Runner.m_MivilinPosition.x / 1000f));
			}
			m_Last = state;
		}
	}

	[Fact]
	public void SwipesInTimeClearTheirObstaclesAndAMissedOneCostsThePenalty()
	{
		Recorder recorder = null;
		// Obstacles: jump at 10 m, slide at 20 m, jump at 30 m; the player swipes for the first two only.
		SprintScene.Play(GameEnums.eActivity.HURDLE, SprintScene.Player.Parse(new[] { "6:60", "up@8", "down@18.5" }), scene =>
		{
			HurdleScene.AddHurdles(scene);
			recorder = scene.m_Sprint.gameObject.AddComponent<Recorder>();
			recorder.m_Runner = scene.m_Runner;
		}, Path.GetTempFileName());

		Assert.Equal(new[] { "JUMP_STATE@1", "SLIDE_STATE@2", "JUMPPENALTY_STATE@3" }, recorder.m_Moves);
		Assert.NotNull(GameScene.s_Result);
	}
}
