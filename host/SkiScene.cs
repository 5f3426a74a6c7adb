using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The ski scene: the skier's puppet at the top of a generated ramp, the landing ground below its end, the speed button
/// and the score displays. The job `ski [PRESS_SECONDS...] [tilt=LEAN]` presses the speed button at those times after the
/// skier is ready, with the device tilted by LEAN, and plays to the result screen.
/// </summary>
public static class SkiScene
{
	/// <summary>
	/// A push every quarter second down the ramp (its end comes at 4 s), then a late jump past its end.
	/// </summary>
	private static readonly float[] DEFAULT_PRESSES = { 0.2f, 0.45f, 0.7f, 0.95f, 1.2f, 1.45f, 1.7f, 1.95f, 2.2f, 2.45f, 2.7f, 2.95f, 3.2f, 3.45f, 3.7f, 3.95f, 4.35f };

	private const float DEFAULT_TILT = 0.45f;

	/// <summary>
	/// The skier's place and velocity as his flight began (after the jump), in world units and game metres per second.
	/// </summary>
	public static Vector3 s_TakeOffPosition, s_TakeOffVelocity;

	public static void Run(string[] args)
	{
		List<float> presses = new List<float>();
		float tilt = DEFAULT_TILT;
		foreach (string arg in args)
		{
			if (arg.StartsWith("tilt="))
			{
				tilt = float.Parse(arg.Substring(5), CultureInfo.InvariantCulture);
			}
			else
			{
				presses.Add(float.Parse(arg, CultureInfo.InvariantCulture));
			}
		}
		Play(presses.Count > 0 ? presses : new List<float>(DEFAULT_PRESSES), tilt, GameScene.SAVE_PATH);
	}

	/// <summary>
	/// Opens the ski game and plays it to the result screen: a tap on the speed button at each time (seconds after the
	/// skier is ready at the top), the device tilted by tilt.
	/// </summary>
	public static SkiContext Play(List<float> presses, float tilt, string savePath)
	{
		GameScene.StartWorld(savePath);
		Input.SetAcceleration(new Vector3(tilt, 0f, 0f));
		SkiContext ski = null;
		GameScene.Open(GameEnums.eActivity.SKI, () =>
		{
			GameScene scene = Build();
			ski = (SkiContext)scene.m_Activity;
			return scene;
		}, GameEnums.eCharacter.GENERIC_MIVILIN);
		Host.RunUntil(() => ski != null && ski.CurrentState is SkiStartState, 10f);
		Vector2 button = new Vector2(Screen.width / 2f, Screen.height / 2f);
		int next = 0;
		for (float time = 0f; GameScene.s_Result == null && time < 60f; time += Host.FRAME)
		{
			Input.SetTouches();
			if (next < presses.Count && presses[next] < time + Host.FRAME * 0.5f)
			{
				next++;
				Debug.Log(string.Format(CultureInfo.InvariantCulture, "press: {0:0.00} s in {1}", time, ski.CurrentState == null ? "none" : ski.CurrentState.StateId));
				Input.SetTouches(new Touch { fingerId = 1, position = button, phase = TouchPhase.Began }, new Touch { fingerId = 1, position = button, phase = TouchPhase.Ended });
			}
			State before = ski.CurrentState;
			Host.Step();
			if (ski.CurrentState != before && (ski.CurrentState is SkiJumpState || ski.CurrentState is SkiFlyingState))
			{
				s_TakeOffPosition = ski.Mivilin.transform.position;
				s_TakeOffVelocity = ski.m_PhysicsData.velocity;
				Debug.Log(string.Format(CultureInfo.InvariantCulture, "speed: {0:0.00} m/s, up {1:0.00} m/s at {2:0.00} s", s_TakeOffVelocity.magnitude, s_TakeOffVelocity.y, time + Host.FRAME));
			}
		}
		Input.SetTouches();
		return ski;
	}

	/// <summary>
	/// The ski game's view: the ski states, the puppet with its clips, the ramp and its piece, the landing ground, the
	/// speed button and the score displays.
	/// </summary>
	public static GameScene Build()
	{
		GameScene scene = GameScene.Build<SkiGameView, SkiPlayState, SkiContext>(GameEnums.eActivity.SKI);
		SkiContext ski = (SkiContext)scene.m_Activity;
		Transform activity = ski.transform;
		AddState<SkiLoadingState>(activity, eSkiStateId.LOADING_STATE);
		AddState<SkiIntroState>(activity, eSkiStateId.INTRO_STATE);
		SkiState[] pressed = { AddState<SkiStartState>(activity, eSkiStateId.START_STATE), AddState<SkiRampState>(activity, eSkiStateId.RAMP_STATE), AddState<SkiJumpState>(activity, eSkiStateId.JUMP_STATE) };
		AddState<SkiFlyingState>(activity, eSkiStateId.FLYING_STATE);
		AddState<SkiLandingState>(activity, eSkiStateId.LANDING_STATE);
		AddState<SkiOutroState>(activity, eSkiStateId.OUTRO_STATE);
		AddState<SkiDefaultState>(activity, eSkiStateId.DEFAULT_STATE);

		GameObject mivilin = Host.Make("Mivilin", activity);
		Host.Set(ski, "m_Mivilin", mivilin);
		ski.m_SkiPuppet = mivilin.AddComponent<SkiPuppet>();
		ski.m_SkiPuppet.RegisterObserver(ski);
		Host.Set(ski.m_SkiPuppet, "m_RandomAcceleratePushSFX", new List<AudioClip> { new AudioClip { name = "Push1" }, new AudioClip { name = "Push2" } });
		GameScene.Clips(mivilin, GameScene.Clip("ski_idle", 1f, null, WrapMode.Loop), Push(GameScene.Clip("ski_start", 1f), 1f),
			GameScene.Clip("ski_Downhill_cycle", 1f, null, WrapMode.Loop), GameScene.Clip("ski_Jump", 0.5f),
			GameScene.Clip("ski_flying_cycle", 1f, null, WrapMode.Loop), GameScene.Clip("ski_landing", 0.6f),
			GameScene.Clip("SkiOutOfBalanceBack", 1f, null, WrapMode.Loop), GameScene.Clip("sSkiOutOfBalanceFront", 1f, null, WrapMode.Loop),
			Push(GameScene.Clip("SkiFasteeeeerrrrrrrrr", 0.6f), 0.3f), GameScene.Clip("ski payoff win", 2f), GameScene.Clip("ski payoff lose", 1.3f));

		// 35 pieces of 1 m across and 0.2 m down from the start; the landing ground 25 m below the ramp's end.
		RampGenerator ramp = Host.Make<RampGenerator>("Ramp", activity, Vector3.zero);
		ramp.m_StartPoint = Host.Make("Start", ramp.transform).transform;
		ramp.m_EndPoint = Host.Make("End", ramp.transform).transform;
		RampPiece piece = Host.Make<RampPiece>("RampPiece", ramp.transform, Vector3.zero);
		piece.m_StartAnchor = Host.Make("StartAnchor", piece.transform).transform;
		piece.m_EndAnchor = Host.Make("EndAnchor", piece.transform).transform;
		piece.m_EndAnchor.localPosition = new Vector3(100f, -20f, 0f);
		Host.Set(ramp, "m_RampPiece", piece);
		ski.m_RampGenerator = ramp;
		ski.m_LandingGround = Host.Make("LandingGround", activity).transform;
		ski.m_LandingGround.localPosition = new Vector3(0f, -3200f, 0f);

		GameObject button = Host.Make("SpeedButton", scene.m_UI.transform);
		button.AddComponent<BoxCollider>();
		ski.m_SpeedButton = button.AddComponent<UIButton>();
		foreach (SkiState state in pressed)
		{
			ski.m_SpeedButton.RegisterObserver(state);
		}
		scene.AddScoreDisplays(out ski.m_ScoreTrophyManager, out ski.m_ScoreLeaderboardManager);
		return scene;
	}

	private static T AddState<T>(Transform activity, string id) where T : SkiState
	{
		T state = Host.Make(id, activity).AddComponent<T>();
		state.m_SkiStateId = id;
		return state;
	}

	/// <summary>
	/// The clip with a full push (and its sound) at that time.
	/// </summary>
	private static AnimationClip Push(AnimationClip clip, float time)
	{
		clip.AddEvent(new AnimationEvent { time = time, functionName = "OnPlayPushSFX" });
		clip.AddEvent(new AnimationEvent { time = time, functionName = "OnAddVelocity", floatParameter = 1f });
		return clip;
	}
}
