/*
 * Builds a sprint race out of engine objects, then plays it by feeding made-up touches frame by
 * frame and logging what happens. Run parses the command line into a Player and calls Play. Play
 * starts a fresh world and lets GameScene.Open call back into Build, plus the optional hurdle
 * step, before Race drives the play. Build wires the buttons, gauge, parallax track, runner and
 * states in that order, because BuildStates reads the tap ratio that BuildRunner makes and the
 * gauge that Build made before it. Each frame, Race reads the Player, hands that frame's touches
 * to Input.SetTouches and then steps the host.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The SPRINT scene (and the race HURDLE builds on): HurdleGameView with HurdlePlayState and the SprintContext, the
/// sprint and boost buttons, the countdown, the time displays, and on a track layer the runner (its context, states
/// and puppet clips) and the track. The job plays a race from the command line and prints it.
/// </summary>
public class SprintScene
{
	/// <summary>
	/// These fields keep what Build made, so Race can aim touches at the two buttons and read the
	/// runner's position without searching the scene.
	/// </summary>
	public GameScene m_Game;
	public SprintContext m_Sprint;
	public MivilinHurdleContext m_Runner;
	public UIButton m_SprintButton;
	public UIButton m_BoostButton;
	public TrackGenerator m_Track;

	/// <summary>
	/// The player: tap rates (taps per second, for seconds of the race; the last holds), the boost button pressed
	/// (y) or let go (n) at each showing, and swipes up (jump) or down (slide) at metres of the track.
	/// </summary>
	public class Player
	{
		/// <summary>
		/// Each pair is a rate (Key, taps per second) held for a duration (Value, seconds), kept in
		/// the order given, and RateAt walks them in that order.
		/// </summary>
		public List<KeyValuePair<float, float>> m_Rates = new List<KeyValuePair<float, float>>();
		public string m_Boosts = "";
		/// <summary>
		/// Key is the track mark in metres and Value is true for up. Race takes the swipes in list
		/// order, one at a time, so a mark listed after a farther one fires as soon as its turn
		/// comes.
		/// </summary>
		public List<KeyValuePair<float, bool>> m_Swipes = new List<KeyValuePair<float, bool>>();

		/// <summary>
		/// Reads RATE:SECONDS, boost:PATTERN, up@METRES and down@METRES.
		/// </summary>
		public static Player Parse(string[] args)
		{
			Player player = new Player();
			foreach (string arg in args)
			{
				// Splitting on both ':' and '@' puts the keyword or rate in parts[0] and the value
				// in parts[1] for "6:3", "boost:ny" and "up@120" alike. An argument with neither
				// sign has no parts[1] and throws IndexOutOfRangeException, and a value that is no
				// number throws FormatException.
				string[] parts = arg.Split(':', '@');
				if (parts[0] == "boost")
				{
					// A later boost argument replaces the earlier pattern rather than adding to
					// it.
					player.m_Boosts = parts[1];
				}
				else if (parts[0] == "up" || parts[0] == "down")
				{
					player.m_Swipes.Add(new KeyValuePair<float, bool>(ParseFloat(parts[1]), parts[0] == "up"));
				}
				else
				{
					player.m_Rates.Add(new KeyValuePair<float, float>(ParseFloat(parts[0]), ParseFloat(parts[1])));
				}
			}
			return player;
		}

		/// <summary>
		/// The tap rate at that time of the race; none given is no tapping.
		/// </summary>
		public float RateAt(float time)
		{
			// Each segment's duration is taken off time until a segment still covers it. With 6:3,
			// 0:1.5, 7:1, time 4 becomes 1 after the first segment and falls in the 1.5 s pause
			// (rate 0), while time 5 becomes 0.5 inside the last segment (rate 7).
			foreach (KeyValuePair<float, float> rate in m_Rates)
			{
				if (time < rate.Value)
				{
					return rate.Key;
				}
				time -= rate.Value;
			}
			// Past the end of all segments the last rate holds, so in the example 7 taps/s lasts
			// for the rest of the race; with no rates at all the result is 0.
			return m_Rates.Count == 0 ? 0f : m_Rates[m_Rates.Count - 1].Key;
		}
	}

	/// <summary>
	/// Prints what the boost gauge reports.
	/// </summary>
	public class GaugePrinter : Observer
	{
		/// <summary>
		/// This is registered on the tap gauge in BuildStates, so every notice the gauge sends is
		/// logged through its argument's string form.
		/// </summary>
		public override void OnNotify(ISubject subject, object args)
		{
			Debug.Log("boost: " + args);
		}
	}

	private static float ParseFloat(string text)
	{
		// InvariantCulture makes "1.5" read as one and a half under any machine locale, so the
		// same command line plays the same race.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// `sprint [RATE:SECONDS ...] [boost:PATTERN]`; the default taps 6/s, stops for 1.5 s, taps 7/s, lets the first
	/// boost go and takes the second.
	/// </summary>
	public static void Run(string[] args)
	{
		// With no arguments the default player is used, and null for the hurdle step gives a plain
		// sprint with no hurdles added.
		Play(GameEnums.eActivity.SPRINT, Player.Parse(args.Length > 0 ? args : new[] { "6:3", "0:1.5", "7:1", "boost:ny" }), null, GameScene.SAVE_PATH);
	}

	/// <summary>
	/// Opens the activity's race in a fresh world with the save at savePath, with the hurdles added when asked, and
	/// plays it.
	/// </summary>
	public static SprintScene Play(GameEnums.eActivity activity, Player player, Action<SprintScene> addHurdles, string savePath)
	{
		GameScene.StartWorld(savePath);
		// scene is only assigned inside the builder callback, so the Race call below needs
		// GameScene.Open to have run that callback before it returns; otherwise scene is still
		// null there.
		SprintScene scene = null;
		GameScene.Open(activity, () =>
		{
			scene = Build(activity);
			if (addHurdles != null)
			{
				// The hurdle step runs after Build, so it can add to a fully wired track and
				// runner before the view is handed back.
				addHurdles(scene);
			}
			return scene.m_Game;
		}, GameEnums.eCharacter.GENERIC_MIVILIN);
		// The 60 seconds cap counts every frame from the start, including the frames before the
		// run state begins.
		scene.Race(player, 60f);
		return scene;
	}

	/// <summary>
	/// Builds the race's view: call before the view is woken.
	/// </summary>
	public static SprintScene Build(GameEnums.eActivity activity)
	{
		SprintScene scene = new SprintScene();
		scene.m_Game = GameScene.Build<HurdleGameView, HurdlePlayState, SprintContext>(activity);
		// The cast relies on the activity that GameScene.Build made being the SprintContext named
		// in its type arguments.
		scene.m_Sprint = (SprintContext)scene.m_Game.m_Activity;
		Transform ui = scene.m_Game.m_UI.transform;

		Transform left = Host.Make("LeftButtonAnchor", ui).transform;
		left.localPosition = new Vector3(-3f, -3f, 0f);
		Transform right = Host.Make("RightButtonAnchor", ui).transform;
		right.localPosition = new Vector3(3f, -3f, 0f);
		scene.m_SprintButton = Button("SprintButton", ui);
		scene.m_SprintButton.m_IconSprite = Host.Make("Icon", scene.m_SprintButton.transform).AddComponent<BudgeSprite>();
		scene.m_BoostButton = Button("BoostButton", ui);
		Host.Set(scene.m_Sprint, "m_SprintButton", scene.m_SprintButton.gameObject);
		Host.Set(scene.m_Sprint, "m_BoostButton", scene.m_BoostButton.gameObject);
		Host.Set(scene.m_Sprint, "m_LeftButtonAnchor", left);
		Host.Set(scene.m_Sprint, "m_RightButtonAnchor", right);
		scene.m_Game.AddTimeDisplays(out scene.m_Sprint.m_TimeTrophyManager, out scene.m_Sprint.m_TimeLeaderboardManager);

		// The gauge both holds the boost button and observes it, so presses on that button reach
		// the gauge. The context keeps the same gauge for BuildStates to observe later.
		TapGauge gauge = Host.Make("TapGauge", ui).AddComponent<TapGauge>();
		Host.Set(gauge, "m_BoostButton", scene.m_BoostButton.gameObject);
		scene.m_BoostButton.RegisterObserver(gauge);
		scene.m_Sprint.m_TapGauge = gauge;

		// The track layer keeps the runner at its place on the screen; the background follows at a third.
		GameObject track = Host.Make("Track", scene.m_Sprint.transform);
		track.transform.localPosition = new Vector3(-300f, -200f, 0f);
		Transform background = Host.Make("Background", scene.m_Sprint.transform).transform;
		scene.m_Sprint.m_ParallaxController.m_Layers.AddRange(new[] { track.transform, background });
		// The two AddRange calls add in the same order, so -1 sits at the track's index and -0.3
		// at the background's; adding a layer means adding its ratio at the same position.
		scene.m_Sprint.m_ParallaxController.m_LayerRatios.AddRange(new[] { -1f, -0.3f });
		scene.m_Track = track.AddComponent<TrackGenerator>();
		scene.m_Track.m_FinishLine = Host.Make("FinishLine", track.transform).transform;
		// The finish line is a child of the track, so it moves with the track layer.
		scene.m_Sprint.m_TrackGenerator = scene.m_Track;

		// BuildRunner must run before BuildStates, because the run state takes the runner's tap
		// ratio, which BuildRunner creates.
		scene.BuildRunner(track.transform);
		scene.BuildStates();
		return scene;
	}

	private void BuildRunner(Transform track)
	{
		// The runner is a child of the track layer, so it travels with the track's parallax
		// movement.
		GameObject root = Host.Make("Runner", track);
		m_Runner = root.AddComponent<MivilinHurdleContext>();
		Host.Set(m_Sprint, "m_Mivilin", root);
		m_Sprint.m_MivilinHurdleContext = m_Runner;
		m_Runner.m_MivilinContainer = Host.Make("Container", root.transform);
		m_Runner.m_MivilinPuppet = Host.Make("Puppet", m_Runner.m_MivilinContainer.transform);
		// The puppet object carries both the hurdle puppet component and the clips set below, with
		// the container between it and the runner root.
		m_Runner.m_HurdlePuppet = m_Runner.m_MivilinPuppet.AddComponent<MivilinHurdlePuppet>();
		Host.Set(m_Runner.m_HurdlePuppet, "m_RandomFootstepSFX", Sounds("Footstep"));
		AnimationClip run = GameScene.Clip("run_cycle", 0.5f, "OnFootstep", WrapMode.Loop);
		GameScene.Clips(m_Runner.m_MivilinPuppet,
			GameScene.Clip("prepare", 1f, null, WrapMode.Loop), GameScene.Clip("start", 0.3f), run,
			GameScene.Clip("super sprint", 0.5f, null, WrapMode.Loop), GameScene.Clip("jumpStart", 0.2f, "OnJumpStartCompleted"),
			GameScene.Clip("jump idle", 0.5f, null, WrapMode.Loop), GameScene.Clip("jump_end", 0.25f),
			GameScene.Clip("slide_start", 0.2f), GameScene.Clip("slide_idle", 0.5f, null, WrapMode.Loop),
			GameScene.Clip("slide_lose", 0.25f, "OnSlideFailStartCompleted"), GameScene.Clip("slide lose idle", 0.5f, null, WrapMode.Loop),
			GameScene.Clip("slide lose end", 0.5f, "OnSlideFailEndCompleted"), GameScene.Clip("jump_lose", 1f), GameScene.Clip("finish", 1f));
		// Each sound list holds two clips named after the sound with 1 and 2 appended, such as
		// Jump1 and Jump2.
		m_Runner.m_RandomJumpSFX = Sounds("Jump");
		m_Runner.m_RandomBodyFallSFX = Sounds("BodyFall");
		m_Runner.m_SlideSFX = new AudioClip { name = "Slide" };

		m_Runner.m_TapRatio = Host.Make("TapRatio", root.transform).AddComponent<TapRatio>();
		m_Runner.m_TapRatio.m_ButtonHint = GameScene.Clips(Host.Make("ButtonHint", m_SprintButton.transform), GameScene.Clip("ButtonHint", 1f));
		// The tap ratio observes the sprint button, which is how taps reach the runner. Its button
		// hint is made as a child of the sprint button.
		m_SprintButton.RegisterObserver(m_Runner.m_TapRatio);

		// Each runner state sits on its own child of the runner object, named by its id.
		RunnerState<MivilinHurdlePrepareState>(eMivilinHurdleStateId.PREPARE_STATE);
		RunnerState<MivilinHurdleStartState>(eMivilinHurdleStateId.START_STATE);
		RunnerState<MivilinHurdleRunState>(eMivilinHurdleStateId.RUN_STATE);
		RunnerState<MivilinHurdleJumpState>(eMivilinHurdleStateId.JUMP_STATE);
		RunnerState<MivilinHurdleSlideState>(eMivilinHurdleStateId.SLIDE_STATE);
		RunnerState<MivilinHurdleJumpPenaltyState>(eMivilinHurdleStateId.JUMPPENALTY_STATE);
		RunnerState<MivilinHurdleRunPenaltyState>(eMivilinHurdleStateId.RUNPENALTY_STATE);
		RunnerState<MivilinHurdleFinishState>(eMivilinHurdleStateId.FINISH_STATE);
	}

	private void BuildStates()
	{
		Transform ui = m_Game.m_UI.transform;
		SprintState<SprintLoadingState>(eSprintStateId.LOADING_STATE);
		SprintState<SprintIntroState>(eSprintStateId.INTRO_STATE);
		SprintCountdownState countdownState = SprintState<SprintCountdownState>(eSprintStateId.COUNTDOWN_STATE);
		SprintRunState runState = SprintState<SprintRunState>(eSprintStateId.RUN_STATE);
		SprintState<SprintOutroState>(eSprintStateId.OUTRO_STATE);

		GameObject countdownGo = Host.Make("Countdown", ui);
		ActivityCountdown countdown = countdownGo.AddComponent<ActivityCountdown>();
		List<GameObject> numbers = new List<GameObject>();
		// The numbers are named "1" to "3" and start inactive, as does the circle made after them.
		for (int i = 1; i <= 3; i++)
		{
			GameObject number = Host.Make(i.ToString(), countdownGo.transform);
			number.SetActive(false);
			numbers.Add(number);
		}
		GameObject circle = Host.Make("CircleBack", countdownGo.transform);
		circle.SetActive(false);
		Host.Set(countdown, "m_CountdownNumbers", numbers);
		Host.Set(countdown, "m_CircleBack", circle);
		Host.Set(countdown, "m_CountdownSFX", new AudioClip { name = "Countdown" });
		// The countdown state is both an observer of the countdown and the holder of it in its
		// m_Countdown field.
		countdown.RegisterObserver(countdownState);
		Host.Set(countdownState, "m_Countdown", countdown);

		runState.m_TapRatio = m_Runner.m_TapRatio;
		runState.m_TrackTime = Host.Make("TrackTime", m_Sprint.transform).AddComponent<TrackTime>();
		// Both the run state and a GaugePrinter observe the gauge, so every notice the run state
		// gets is also logged.
		m_Sprint.m_TapGauge.RegisterObserver(runState);
		m_Sprint.m_TapGauge.RegisterObserver(Host.Make("GaugePrinter", m_Sprint.transform).AddComponent<GaugePrinter>());
	}

	private T SprintState<T>(string id) where T : SprintState
	{
		// The id serves as both the object's name and the state's id, so each state appears in the
		// scene under its id.
		T state = Host.Make(id, m_Sprint.transform).AddComponent<T>();
		state.m_SprintStateId = id;
		return state;
	}

	private void RunnerState<T>(string id) where T : MivilinHurdleState
	{
		Host.Make(id, m_Runner.transform).AddComponent<T>().m_MivilinHurdleStateId = id;
	}

	private static List<AudioClip> Sounds(string name)
	{
		// Every call makes new AudioClip objects, so no two lists share a clip.
		return new List<AudioClip> { new AudioClip { name = name + "1" }, new AudioClip { name = name + "2" } };
	}

	private static UIButton Button(string name, Transform parent)
	{
		GameObject go = Host.Make(name, parent);
		go.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 1f);
		return go.AddComponent<UIButton>();
	}

	/// <summary>
	/// Plays the race as the player does, frame by frame, until the result screen shows or the time runs out; true
	/// when it showed.
	/// </summary>
	public bool Race(Player player, float maxSeconds)
	{
		// raceTime counts only frames spent in SprintRunState, so rates, boost timing and swipes
		// start at the run rather than at the countdown. t counts every frame, for the maxSeconds
		// cap.
		float raceTime = 0f;
		float nextTap = 0f;
		// lastRate starts at -1 so that the first run frame logs its rate even when that rate is
		// 0.
		float lastRate = -1f;
		bool tapDown = false;
		bool boostDown = false;
		bool boostShown = false;
		float shownAt = 0f;
		// showing counts appearances of the boost button as an index into the pattern. It starts
		// at -1 so the first appearance becomes index 0.
		int showing = -1;
		int swipe = 0;
		int swipeFrame = 0;
		for (float t = 0f; t < maxSeconds && GameScene.s_Result == null; t += Host.FRAME)
		{
			// The list is new each frame, so a touch not added this frame is gone once SetTouches
			// below replaces the last frame's touches.
			List<Touch> touches = new List<Touch>();
			if (m_Sprint.CurrentState is SprintRunState)
			{
				float rate = player.RateAt(raceTime);
				if (rate != lastRate)
				{
					Debug.Log(string.Format(CultureInfo.InvariantCulture, "player: {0} taps/s at {1:0.0} s", rate, raceTime));
					lastRate = rate;
				}
				// A tap is one Began frame followed by one Ended frame, so taps come at most once
				// every two frames, whatever rate is asked.
				if (tapDown)
				{
					touches.Add(Finger(1, GameScene.ScreenOf(m_SprintButton.transform), TouchPhase.Ended));
					tapDown = false;
				}
				else if (rate <= 0f)
				{
					// While the rate is 0, nextTap keeps pace with the clock. When tapping
					// resumes, the first tap therefore comes at once instead of a burst of taps
					// owed for the pause.
					nextTap = raceTime;
				}
				else if (raceTime >= nextTap)
				{
					touches.Add(Finger(1, GameScene.ScreenOf(m_SprintButton.transform), TouchPhase.Began));
					tapDown = true;
					// nextTap advances from its own previous value, not from now. At 6 taps/s it
					// moves by 1/6 s per tap, so a tap made a frame late shortens the wait before
					// the next one.
					nextTap += 1f / rate;
				}

				bool shown = m_BoostButton.gameObject.activeInHierarchy;
				// Only the change from hidden to shown counts, so the button staying visible over
				// many frames is one showing.
				if (shown && !boostShown)
				{
					showing++;
					shownAt = raceTime;
				}
				boostShown = shown;
				// A boost press is released on the following frame. A new press starts only when
				// this showing's letter is 'y', and only in the one-frame window from 0.3 s to 0.3
				// s plus one frame after it appeared, so each showing gets at most one press. With
				// "ny" the first showing is left alone and the second is pressed 0.3 s in.
				// Showings past the end of the pattern are never pressed.
				if (boostDown)
				{
					touches.Add(Finger(2, GameScene.ScreenOf(m_BoostButton.transform), TouchPhase.Ended));
					boostDown = false;
				}
				else if (shown && showing < player.m_Boosts.Length && player.m_Boosts[showing] == 'y' && raceTime - shownAt >= 0.3f && raceTime - shownAt < 0.3f + Host.FRAME)
				{
					touches.Add(Finger(2, GameScene.ScreenOf(m_BoostButton.transform), TouchPhase.Began));
					boostDown = true;
				}

				// && binds tighter than ||, so a swipe already under way (swipeFrame above 0)
				// always finishes its three frames. A new swipe starts once the runner's position
				// in metres reaches the next mark.
				if (swipeFrame > 0 || swipe < player.m_Swipes.Count && PhysicsController.ToMivilinMeter(m_Runner.m_MivilinPosition.x) >= player.m_Swipes[swipe].Key)
				{
					Vector2 center = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
					// The swipe starts at the screen centre and ends 150 pixels above or below it.
					Vector2 end = center + new Vector2(0f, player.m_Swipes[swipe].Value ? 150f : -150f);
					if (swipeFrame == 0)
					{
						Debug.Log(string.Format(CultureInfo.InvariantCulture, "player: swipe {0} at {1:0.0} m", player.m_Swipes[swipe].Value ? "up" : "down", PhysicsController.ToMivilinMeter(m_Runner.m_MivilinPosition.x)));
					}
					TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended };
					// Frame 0 is Began at the centre, frame 1 is Moved to the end point and frame
					// 2 is Ended there. After the third frame swipeFrame wraps to 0 and the next
					// mark becomes current.
					touches.Add(Finger(3, swipeFrame == 0 ? center : end, phases[swipeFrame]));
					swipeFrame = (swipeFrame + 1) % 3;
					if (swipeFrame == 0)
					{
						swipe++;
					}
				}
				// Race time advances only during the run state, after this frame's touches are
				// planned.
				raceTime += Host.FRAME;
			}
			// Each frame's touches are set even when the list is empty, replacing the last
			// frame's. Finger ids 1, 2 and 3 keep taps, boost presses and swipes apart when they
			// fall in the same frame.
			Input.SetTouches(touches.ToArray());
			Host.Step();
		}
		// This clears the touches so that none carry over into whatever the host runs next.
		Input.SetTouches();
		// The result is true only when the loop ended because a result appeared, not because
		// maxSeconds ran out.
		return GameScene.s_Result != null;
	}

	private static Touch Finger(int id, Vector2 position, TouchPhase phase)
	{
		return new Touch { fingerId = id, position = position, phase = phase };
	}
}
