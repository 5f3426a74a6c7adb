using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The JUMP job: `jump [TAPS...]`, one argument per jump (per time in the air), each the flip-button taps of that
/// jump as seconds in the air, comma-separated ("-": no tap). The scene: the start platform and its clip, the
/// mushroom with its clips, the mivilin with its clips, the flip button, countdown, game timer, pending points,
/// combo effects, parallax, clouds and the score displays.
/// </summary>
public static class JumpScene
{
	/// <summary>
	/// Two chained flips and a third still running at landing, a jump with no flip, one flip, two flips apart, three
	/// chained (x2 on the third), no flip, four chained, five chained (x3 on the fifth).
	/// </summary>
	public static readonly string[] DEFAULT_TAPS = { "0.3,0.9,1.7", "-", "0.5", "0.3,1.5", "0.3,0.9,1.7", "-", "0.2,0.8,1.6,2.4", "0.1,0.7,1.5,2.3,3.1" };

	public static void Run(string[] args)
	{
		GameScene.StartWorld(GameScene.SAVE_PATH);
		Play(Open(), args.Length > 0 ? args : DEFAULT_TAPS);
	}

	/// <summary>
	/// Loads the JUMP view through the flow with the generic mivilin; its context.
	/// </summary>
	public static JumpContext Open()
	{
		JumpContext jump = null;
		GameScene.Open(GameEnums.eActivity.JUMP, () =>
		{
			GameScene scene = Build();
			jump = (JumpContext)scene.m_Activity;
			return scene;
		}, GameEnums.eCharacter.GENERIC_MIVILIN);
		return jump;
	}

	/// <summary>
	/// Runs the game to the result screen, tapping the flip button at the given times of each jump in the air;
	/// prints and returns the taps, landings, score changes and the time-up.
	/// </summary>
	public static List<string> Play(JumpContext jump, string[] taps)
	{
		List<string> log = new List<string>();
		Action<string> print = line => { log.Add(line); Debug.Log(line); };
		string was = null;
		int jumpNumber = 0, next = 0;
		float air = 0f, score = 0f;
		bool down = false;
		for (float t = 0f; t < 90f && GameScene.s_Result == null; t += Host.FRAME)
		{
			string id = jump.CurrentState == null ? null : jump.CurrentState.StateId;
			string[] times = jumpNumber > 0 && jumpNumber <= taps.Length && taps[jumpNumber - 1] != "-" ? taps[jumpNumber - 1].Split(',') : new string[0];
			Input.SetTouches();
			if (down || id == eJumpStateId.IN_AIR_STATE && next < times.Length && air >= float.Parse(times[next], CultureInfo.InvariantCulture))
			{
				Input.SetTouches(new Touch { fingerId = 1, position = GameScene.ScreenOf(jump.m_FlipButton.transform), phase = down ? TouchPhase.Ended : TouchPhase.Began });
				if (!down)
				{
					print("tap: jump " + jumpNumber + " at " + air.ToString("0.00", CultureInfo.InvariantCulture) + " s in the air");
					next++;
				}
				down = !down;
			}
			Host.Step();
			air += Host.FRAME;
			id = jump.CurrentState == null ? null : jump.CurrentState.StateId;
			if (id != was && id == eJumpStateId.IN_AIR_STATE)
			{
				jumpNumber++;
				next = 0;
				air = 0f;
			}
			else if (id != was && id == eJumpStateId.JUMP_STATE && jumpNumber > 0)
			{
				print("landing: jump " + jumpNumber + (jump.m_ConsecutiveSuccessfulJumps == 0 ? " bad (still flipping)" : " good") + ", flips " + jump.m_NumFlipsLastJump + ", streak " + jump.m_ConsecutiveSuccessfulJumps);
			}
			else if (id != was && id == eJumpStateId.END_STATE && jump.m_GameTimer.IsDone)
			{
				print("time up: the mivilin jumps out");
			}
			was = id;
			if (ActivityManager.Instance.CurrentScore != score)
			{
				print("score: +" + (ActivityManager.Instance.CurrentScore - score) + " -> " + ActivityManager.Instance.CurrentScore);
				score = ActivityManager.Instance.CurrentScore;
			}
		}
		return log;
	}

	/// <summary>
	/// The JUMP view with its contexts and the scene's objects.
	/// </summary>
	public static GameScene Build()
	{
		GameScene scene = GameScene.Build<JumpGameView, JumpPlayState, JumpContext>(GameEnums.eActivity.JUMP);
		JumpContext jump = (JumpContext)scene.m_Activity;
		Transform world = jump.transform;
		Transform ui = scene.m_UI.transform;
		scene.AddScoreDisplays(out jump.m_ScoreTrophyManager, out jump.m_ScoreLeaderboardManager);

		State<JumpLoadingState>(jump, eJumpStateId.LOADING_STATE);
		State<JumpIntroState>(jump, eJumpStateId.INTRO_STATE);
		JumpCountdownState countdownState = State<JumpCountdownState>(jump, eJumpStateId.COUNTDOWN_STATE);
		JumpStartState startState = State<JumpStartState>(jump, eJumpStateId.START_STATE);
		State<JumpJumpInState>(jump, eJumpStateId.JUMP_IN_STATE);
		JumpInAirState inAirState = State<JumpInAirState>(jump, eJumpStateId.IN_AIR_STATE);
		JumpJumpState jumpState = State<JumpJumpState>(jump, eJumpStateId.JUMP_STATE);
		JumpEndState endState = State<JumpEndState>(jump, eJumpStateId.END_STATE);
		State<JumpOutroState>(jump, eJumpStateId.OUTRO_STATE);
		State<JumpDefaultState>(jump, eJumpStateId.DEFAULT_STATE);

		// The start platform: the mivilin jumps in from it and out onto it; its clip stays on (ClampForever) as
		// the jump-in and end states change its speed without playing it.
		GameObject startPlatform = Host.Make("StartPlatform", world);
		startPlatform.transform.localPosition = new Vector3(-300f, 200f, 0f);
		jump.m_StartPlatformAnimation = GameScene.Clips(startPlatform, GameScene.Clip("StartPlatform", 0.5f, null, WrapMode.ClampForever));
		jump.m_StartPosition = Host.Make("StartPosition", startPlatform.transform).transform;

		// The mushroom: each bounce clip compresses, expands (OnExpansion), throws the mivilin (OnJumpAnimationDone)
		// and parks (ResetAnimation); a regular bounce takes 14 frames from landing to throw.
		GameObject mushroomGo = Host.Make("Mushroom", world);
		jump.m_TrampolineMushroom = mushroomGo.AddComponent<TrampolineMushroom>();
		foreach (string clip in new[] { "small_mushroom", "medium_mushroom", "large_mushroom", "medium to small", "large to small" })
		{
			GameScene.Clips(mushroomGo, Event(Event(GameScene.Clip(clip, 1f, "ResetAnimation"), 0.1f, "OnExpansion"), 0.33f, "OnJumpAnimationDone"));
		}
		jump.m_TrampolineMushroom.RegisterObserver(jumpState);
		Host.Set(jump.m_TrampolineMushroom, "m_InflateSFX", Sfx("Inflate1", "Inflate2", "Inflate3"));
		Host.Set(jump.m_TrampolineMushroom, "m_DeflateSFX", Sfx("Deflate")[0]);
		Host.Set(jump.m_TrampolineMushroom, "m_RandomCompressSFX", Sfx("Compress1", "Compress2"));
		Host.Set(jump.m_TrampolineMushroom, "m_RandomExpandSFX", Sfx("Expand1", "Expand2"));
		Host.Set(jump.m_TrampolineMushroom, "m_BadJumpNoDeflateSFX", Sfx("BadJumpNoDeflate")[0]);
		jump.m_JumpPlatform = Host.Make("JumpPlatform", mushroomGo.transform);

		// The mivilin: its clips send JumpIn (leaves the start platform), JumpExpand and OnJumpOutComplete (back
		// on it), OnFlipAnimationComplete (each flip's end).
		GameObject mivilin = Host.Make("Mivilin", world);
		mivilin.AddComponent<AudioSource>();
		jump.m_TrampolineMivilin = mivilin.AddComponent<TrampolineMivilin>();
		GameScene.Clips(mivilin, Event(GameScene.Clip("start_jump", 0.8f), 0.5f, "JumpIn"), GameScene.Clip("Jump", 0.3f),
			Event(GameScene.Clip("jump_end", 0.6f, "OnJumpOutComplete"), 0.3f, "JumpExpand"), GameScene.Clip("bad_jump", 0.5f),
			GameScene.Clip("jump win", 1f), GameScene.Clip("jump lose", 1f),
			GameScene.Clip("JumpGoiingUpIdle", 1f, null, WrapMode.Loop), GameScene.Clip("JumpGoiingDownIdle", 1f, null, WrapMode.Loop));
		foreach (string clip in new[] { "flip 2", "flip", "flip3", "flip 4" })
		{
			GameScene.Clips(mivilin, GameScene.Clip(clip, 1f, "OnFlipAnimationComplete"));
		}
		Host.Set(jump.m_TrampolineMivilin, "m_JumpContext", jump);
		Host.Set(jump.m_TrampolineMivilin, "m_RandomFlipSFX", Sfx("Flip1", "Flip2"));
		Host.Set(jump, "m_Mivilin", mivilin);
		jump.m_TrampolineMivilin.RegisterObserver(jump);
		jump.m_TrampolineMivilin.RegisterObserver(startState);
		jump.m_TrampolineMivilin.RegisterObserver(endState);

		// The countdown (3, 2, 1, GO): GO enables the flip button.
		GameObject countdownGo = Host.Make("Countdown", ui);
		jump.m_Countdown = countdownGo.AddComponent<ActivityCountdown>();
		List<GameObject> numbers = new List<GameObject>();
		foreach (string number in new[] { "GO", "1", "2", "3", "CircleBack" })
		{
			numbers.Add(Host.Make(number, countdownGo.transform));
			numbers[numbers.Count - 1].SetActive(false);
		}
		Host.Set(jump.m_Countdown, "m_CircleBack", numbers[4]);
		numbers.RemoveAt(4);
		Host.Set(jump.m_Countdown, "m_CountdownNumbers", numbers);
		Host.Set(jump.m_Countdown, "m_CountdownSFX", Sfx("Countdown")[0]);
		Host.Set(countdownState, "m_Countdown", jump.m_Countdown);
		jump.m_Countdown.RegisterObserver(jump);
		jump.m_Countdown.RegisterObserver(countdownState);
		jump.m_GameTimer = Host.Make("GameTimer", world).AddComponent<GameTimer>();

		// The flip button (with its hint clip) goes to the anchor of the player's hand.
		jump.m_LeftButtonAnchor = Host.Make("LeftButtonAnchor", ui).transform;
		jump.m_LeftButtonAnchor.localPosition = new Vector3(-3f, -3f, 0f);
		jump.m_RightButtonAnchor = Host.Make("RightButtonAnchor", ui).transform;
		jump.m_RightButtonAnchor.localPosition = new Vector3(3f, -3f, 0f);
		GameObject flipButton = Host.Make("FlipButton", ui);
		flipButton.AddComponent<BoxCollider>();
		GameScene.Clips(flipButton, GameScene.Clip("FlipHint", 0.5f));
		jump.m_FlipButton = flipButton.AddComponent<UIButton>();
		jump.m_FlipButton.RegisterObserver(inAirState);
		jump.m_PendingPointsDisplay = GameScene.Text("PendingPoints", ui, new Vector3(0f, 2f, 0f));

		jump.m_X2ComboVFX = Host.Make("X2ComboVFX", world).AddComponent<ParticleSystem>();
		jump.m_X3ComboVFX = Host.Make("X3ComboVFX", world).AddComponent<ParticleSystem>();
		jump.m_JumpInSFX = Sfx("JumpIn")[0];
		jump.m_RandomBadLandingSFX = Sfx("BadLanding1", "BadLanding2");
		jump.m_JumpOutSFX = Sfx("JumpOut")[0];
		jump.m_X2ComboSFX = Sfx("X2Combo")[0];
		jump.m_X3ComboSFX = Sfx("X3Combo")[0];

		foreach (float ratio in new[] { 0.2f, 0.6f })
		{
			jump.m_ParallaxController.m_Layers.Add(Host.Make("Layer" + ratio, jump.m_ParallaxController.transform).transform);
			jump.m_ParallaxController.m_LayerRatios.Add(ratio);
		}

		// Clouds between the limits over the mushroom; a flip inside one pulses it, a second bursts it.
		CloudController clouds = Host.Make("Clouds", world).AddComponent<CloudController>();
		clouds.m_LowerLimit = Host.Make("LowerLimit", clouds.transform).transform;
		clouds.m_LowerLimit.localPosition = new Vector3(0f, 300f, 0f);
		clouds.m_UpperLimit = Host.Make("UpperLimit", clouds.transform).transform;
		clouds.m_UpperLimit.localPosition = new Vector3(0f, 1500f, 0f);
		clouds.m_NumClouds = 4;
		clouds.m_Mivilin = jump.m_TrampolineMivilin;
		jump.m_TrampolineMivilin.RegisterObserver(clouds);
		GameObject cloud = Host.Make("Cloud", GameScene.Prefabs());
		GameScene.Clips(cloud, GameScene.Clip("Travel", 20f, null, WrapMode.Loop));
		GameObject puff = Host.Make("Puff", cloud.transform);
		puff.AddComponent<BoxCollider>().size = new Vector3(400f, 300f, 100f);
		GameScene.Clips(puff, GameScene.Clip("IdleCloud", 1f, null, WrapMode.Loop), GameScene.Clip("PulseCloud", 0.5f), GameScene.Clip("ExplodingCloud", 0.5f, "OnBurstComplete"));
		puff.AddComponent<BurstableCloud>().m_TravellingAnimation = cloud.GetComponent<Animation>();
		clouds.m_CloudPrefab = cloud;
		return scene;
	}

	private static T State<T>(JumpContext jump, string id) where T : JumpState
	{
		T state = Host.Make(id, jump.transform).AddComponent<T>();
		state.m_JumpStateId = id;
		return state;
	}

	private static AnimationClip Event(AnimationClip clip, float time, string functionName)
	{
		clip.AddEvent(new AnimationEvent { time = time, functionName = functionName });
		return clip;
	}

	private static List<AudioClip> Sfx(params string[] names)
	{
		return new List<AudioClip>(Array.ConvertAll(names, name => new AudioClip { name = name }));
	}
}
