using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// What every activity's scene holds: the game view with its game flow (loading, character, play, result), the activity
/// context, the camera, the UI with the trophy and leaderboard displays, and the bare views of the screens the game's
/// files do not hold. The activity scenes add their own objects to it.
/// </summary>
public class GameScene
{
	public GameObject m_Root;
	public ActivityView m_View;
	public GameFlowContext m_Flow;
	public GameFlowPlayState m_Play;
	public ActivityContext m_Activity;
	public GameObject m_UI;

	/// <summary>
	/// The last result data handed to the result screen.
	/// </summary>
	public static Dictionary<string, object> s_Result;

	/// <summary>
	/// The result screen, printing the score and the result data it opens with, then the save's lines as it leaves them.
	/// </summary>
	public class ResultView : GameResultView
	{
		public override void OnViewLoaded(Dictionary<string, object> parameters)
		{
			s_Result = parameters;
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, object> pair in parameters)
			{
				pairs.Add(pair.Key + "=" + pair.Value);
			}
			Debug.Log("score: " + ActivityManager.Instance.CurrentScore);
			Debug.Log("result: " + string.Join(" ", pairs));
			base.OnViewLoaded(parameters);
			foreach (string line in File.Exists(SaveManager.SavePath) ? File.ReadAllLines(SaveManager.SavePath) : new string[0])
			{
				Debug.Log("save: " + line);
			}
		}
	}

	/// <summary>
	/// A fresh world with the save at savePath, the camera, the touch dispatcher, debug off, the game not paused, and
	/// the screens registered: the pause and result screens, bare views for the rest.
	/// </summary>
	public static void StartWorld(string savePath)
	{
		Host.Reset();
		s_Result = null;
		s_Prefabs = null;
		SaveManager.SavePath = savePath;
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		new GameObject("TouchDispatcher").AddComponent<TouchDispatcher>();
		ToggleDebugButton.m_IsDebugOn = false;
		PauseManager.Instance.IsPaused = false;
		foreach (string screen in new[] { "HOW_TO_PLAY", "LEADERBOARD", "MAIN_MENU", "ACTIVITY_MENU" })
		{
			RegisterView<View>(screen);
		}
		RegisterView<PauseView>("PAUSE");
		RegisterView<ResultView>("GAME_RESULT");
		RegisterScorePopups();
	}

	private static void RegisterView<T>(string viewName) where T : View
	{
		FlowManager.Instance.RegisterView(viewName, () => new GameObject(viewName).AddComponent<T>().gameObject);
	}

	/// <summary>
	/// The one save file every job reads and writes: game.save in the system's temp folder.
	/// </summary>
	public static readonly string SAVE_PATH = Path.Combine(Path.GetTempPath(), "game.save");

	/// <summary>
	/// Builds the parts every activity's view holds; the activity's scene then adds its own objects under m_Activity
	/// and m_UI, and calls Open.
	/// </summary>
	public static GameScene Build<TView, TPlay, TContext>(GameEnums.eActivity activity)
		where TView : ActivityView where TPlay : GameFlowPlayState where TContext : ActivityContext
	{
		GameScene scene = new GameScene();
		scene.m_Root = Host.Make(activity + "_GAME");
		scene.m_View = scene.m_Root.AddComponent<TView>();
		GameObject flow = Host.Make("GameFlow", scene.m_Root.transform);
		scene.m_Flow = flow.AddComponent<GameFlowContext>();
		AddState<GameFlowLoadingState>(flow, eGameFlowStateId.LOADING_STATE);
		AddState<GameFlowCharacterState>(flow, eGameFlowStateId.CHARACTER_STATE);
		scene.m_Play = AddState<TPlay>(flow, eGameFlowStateId.PLAY_STATE);
		AddState<GameFlowResultState>(flow, eGameFlowStateId.RESULT_STATE);
		scene.m_Activity = Host.Make("Activity", scene.m_Root.transform).AddComponent<TContext>();
		scene.m_UI = Host.Make("UI", scene.m_Root.transform);
		scene.m_UI.SetActive(false);
		scene.m_View.m_GameFlowContext = scene.m_Flow;
		scene.m_Flow.m_ActivityContext = scene.m_Activity;
		scene.m_Play.m_ActivityContext = scene.m_Activity;
		scene.m_Play.m_UI = scene.m_UI;

		// The HUD's pause button and debug toggle in the top corners; the debug bar's buttons along the top.
		scene.m_View.m_PauseButton = Button("PauseButton", scene.m_UI.transform, UIActivityHUD.PAUSE_BUTTON_ID, Screen.width - 40f, scene.m_Play).gameObject;
		UIButton toggle = Button("DebugButton", scene.m_UI.transform, 0, 40f, null);
		toggle.RegisterObserver(toggle.gameObject.AddComponent<ToggleDebugButton>());
		scene.m_Play.m_GameFlowControls = Host.Make("DebugControls", scene.m_Root.transform);
		scene.m_Play.m_GameFlowControls.AddComponent<UIDebugBar>();
		scene.m_Play.m_GameFlowControls.SetActive(false);
		for (int id = UIDebugBar.NO_TROPHY_BUTTON_ID; id <= UIDebugBar.GAMEOVER_BUTTON_ID; id++)
		{
			Button("DebugBar" + id, scene.m_Play.m_GameFlowControls.transform, id, 300f + 100f * (id - UIDebugBar.NO_TROPHY_BUTTON_ID), scene.m_Play);
		}
		scene.m_Activity.m_ParallaxController = Host.Make("Parallax", scene.m_Activity.transform).AddComponent<ParallaxController>();
		return scene;
	}

	/// <summary>
	/// A button of 60 pixels with its id, 40 pixels below the top of the screen at x, observed by observer when given.
	/// </summary>
	private static UIButton Button(string name, Transform parent, int id, float x, Observer observer)
	{
		UIButton button = Host.Make(name, parent).AddComponent<UIButton>();
		button.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, Screen.height - 40f, 0f));
		button.gameObject.AddComponent<BoxCollider>().size = Vector3.one * (120f * Camera.main.orthographicSize / Screen.height);
		button.m_UIButtonID = id;
		if (observer != null)
		{
			button.RegisterObserver(observer);
		}
		return button;
	}

	/// <summary>
	/// A touch down and up on the object's place on the screen, a frame each.
	/// </summary>
	public static void Tap(Transform target)
	{
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
		{
			Input.SetTouches(new Touch { fingerId = 1, position = ScreenOf(target), phase = phase });
			Host.Step();
		}
		Input.SetTouches();
	}

	/// <summary>
	/// Where an object is on the screen, in pixels.
	/// </summary>
	public static Vector2 ScreenOf(Transform t)
	{
		float unitsPerPixel = 2f * Camera.main.orthographicSize / Screen.height;
		return new Vector2(Screen.width * 0.5f + t.position.x / unitsPerPixel, Screen.height * 0.5f + t.position.y / unitsPerPixel);
	}

	private static T AddState<T>(GameObject flow, string id) where T : GameFlowState
	{
		T state = Host.Make(id, flow.transform).AddComponent<T>();
		state.m_GameFlowStateId = id;
		return state;
	}

	/// <summary>
	/// Registers the view under the activity's view name and sends the activity's action, with the character chosen
	/// when one is given.
	/// </summary>
	public static void Open(GameEnums.eActivity activity, Func<GameScene> build, GameEnums.eCharacter? character)
	{
		ActivityManager.Instance.CurrentActivity = activity;
		if (character.HasValue)
		{
			ActivityManager.Instance.CurrentCharacter = character.Value;
			ActivityManager.Instance.IsCharacterSelected = true;
		}
		FlowManager.Instance.RegisterView(activity + "_GAME", () =>
		{
			GameScene scene = build();
			scene.m_Root.SetActive(true);
			return scene.m_Root;
		});
		FlowManager.Instance.TriggerAction(ActivityManager.Instance.GetCurrentActivityTriggerAction());
	}

	/// <summary>
	/// A text display with its renderer, under a parent.
	/// </summary>
	public static TextMesh Text(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Host.Make(name, parent);
		go.transform.localPosition = localPosition;
		go.AddComponent<Renderer>();
		return go.AddComponent<TextMesh>();
	}

	/// <summary>
	/// A clip of that length whose end sends the named event, if any.
	/// </summary>
	public static AnimationClip Clip(string name, float length, string endEvent = null, WrapMode wrapMode = WrapMode.Once)
	{
		AnimationClip clip = new AnimationClip { name = name, length = length, wrapMode = wrapMode };
		if (endEvent != null)
		{
			clip.AddEvent(new AnimationEvent { time = length, functionName = endEvent });
		}
		return clip;
	}

	/// <summary>
	/// An Animation on the object holding these clips.
	/// </summary>
	public static Animation Clips(GameObject go, params AnimationClip[] clips)
	{
		Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (AnimationClip clip in clips)
		{
			animation.AddClip(clip, clip.name);
		}
		return animation;
	}

	/// <summary>
	/// The trophy display (score and score to beat, trophy to win and won, its hide and show clips, the win puff) and
	/// the leaderboard display (score, rank, next rank and its score), under the UI, for a score activity.
	/// </summary>
	public void AddScoreDisplays(out ScoreTrophyManager trophies, out ScoreLeaderboardManager leaderboard)
	{
		GameObject trophyGo = Host.Make("ScoreTrophyManager", m_UI.transform);
		trophies = trophyGo.AddComponent<ScoreTrophyManager>();
		trophies.m_TrophyWonIcon = TrophyIcon("TrophyWon", trophyGo.transform);
		trophies.m_TrophyToWinIcon = TrophyIcon("TrophyToWin", trophyGo.transform);
		trophies.m_CurrentScoreText = Text("Score", trophyGo.transform, new Vector3(0f, 300f, 0f));
		trophies.m_ScoreToBeatText = Text("ScoreToBeat", trophyGo.transform, new Vector3(100f, 300f, 0f));
		trophies.m_TrophyToWinHide = Clip("TrophyToWinHide", 0.5f, "OnTrophyToWinHideCompleted");
		trophies.m_TrophyWonShow = Clip("TrophyWonShow", 0.5f, "OnTrophyWonShowCompleted");
		trophies.m_WinPuff = Host.Make("WinPuff", trophyGo.transform).AddComponent<ParticleSystem>();
		Clips(trophyGo, trophies.m_TrophyToWinHide, trophies.m_TrophyWonShow);

		GameObject leaderboardGo = Host.Make("ScoreLeaderboardManager", m_UI.transform);
		leaderboard = leaderboardGo.AddComponent<ScoreLeaderboardManager>();
		leaderboard.m_CurrentScoreText = Text("Score", leaderboardGo.transform, new Vector3(0f, 300f, 0f));
		leaderboard.m_ScoreToBeatText = Text("ScoreToBeat", leaderboardGo.transform, new Vector3(100f, 300f, 0f));
		leaderboard.m_CurrentLeaderboardPosition = Position("Position", leaderboardGo.transform);
		leaderboard.m_NextLeaderboardPosition = Position("NextPosition", leaderboardGo.transform);
		Clips(leaderboardGo, Clip("NewPosition", 0.3f, "OnSwitchNewPosition"));
	}

	/// <summary>
	/// The time displays of a time activity, under the UI: the trophy display (time and time to beat, trophy to win,
	/// its fail clip and puff) and the leaderboard display (time, rank, next rank and its time).
	/// </summary>
	public void AddTimeDisplays(out TimeTrophyManager trophies, out TimeLeaderboardManager leaderboard)
	{
		GameObject trophyGo = Host.Make("TimeTrophyManager", m_UI.transform);
		trophies = trophyGo.AddComponent<TimeTrophyManager>();
		trophies.m_CurrentTimeText = Text("Time", trophyGo.transform, new Vector3(0f, 300f, 0f));
		trophies.m_TimeToBeatText = Text("TimeToBeat", trophyGo.transform, new Vector3(100f, 300f, 0f));
		trophies.m_TrophyIcon = TrophyIcon("TrophyToWin", trophyGo.transform);
		trophies.m_FailPuff = Host.Make("FailPuff", trophyGo.transform).AddComponent<ParticleSystem>();
		trophies.m_TrophyFailAnimation = Clips(trophyGo, Clip("TrophyFail", 0.5f, "OnTrophyFailAnimationCompleted"));

		GameObject leaderboardGo = Host.Make("TimeLeaderboardManager", m_UI.transform);
		leaderboard = leaderboardGo.AddComponent<TimeLeaderboardManager>();
		leaderboard.m_CurrentTimeText = Text("Time", leaderboardGo.transform, new Vector3(0f, 300f, 0f));
		leaderboard.m_TimeToBeatText = Text("TimeToBeat", leaderboardGo.transform, new Vector3(100f, 300f, 0f));
		leaderboard.m_CurrentLeaderboardPosition = Position("Position", leaderboardGo.transform);
		leaderboard.m_NextLeaderboardPosition = Position("NextPosition", leaderboardGo.transform);
		Clips(leaderboardGo, Clip("NewPosition", 0.3f, "OnSwitchNewPosition"));
	}

	/// <summary>
	/// A trophy icon whose frames are every activity's trophies.
	/// </summary>
	public static TrophyIcon TrophyIcon(string name, Transform parent)
	{
		TrophyIcon icon = Host.Make(name, parent).AddComponent<TrophyIcon>();
		foreach (GameEnums.eActivity activity in Enum.GetValues(typeof(GameEnums.eActivity)))
		{
			foreach (GameEnums.eTrophy trophy in Enum.GetValues(typeof(GameEnums.eTrophy)))
			{
				icon.m_SpriteNames.Add(activity + "_" + trophy);
			}
		}
		return icon;
	}

	private static LeaderboardPosition Position(string name, Transform parent)
	{
		LeaderboardPosition position = Host.Make(name, parent).AddComponent<LeaderboardPosition>();
		position.m_PositionText = Text("Text", position.transform, Vector3.zero);
		return position;
	}

	/// <summary>
	/// The score pop-ups' prefab, loaded by AnimatedScoreManager: pools of score and text pop-ups flying to the score display.
	/// </summary>
	public static void RegisterScorePopups()
	{
		GameObject manager = Host.Make("AnimatedScoreManager", Prefabs());
		AnimatedScoreManager scores = manager.AddComponent<AnimatedScoreManager>();
		scores.m_ScoreTargetPosition = Host.Make("ScoreDisplay", manager.transform).transform;
		scores.m_ScoreTargetPosition.position = new Vector3(0f, 300f, 0f);
		scores.m_BlueColor = new Material();
		scores.m_OrangeColor = new Material();
		scores.m_RedColor = new Material();
		scores.m_ScorePool = Pool<AnimatedScore>("ScorePool", manager.transform);
		scores.m_TextPool = Pool<AnimatedText>("TextPool", manager.transform);
		Host.Set(scores, "m_SequentialScoreSFX", new List<AudioClip> { new AudioClip { name = "Score" } });
		Resources.Register("Prefabs/Activity/ScoreManagers/AnimatedScoreManager", manager);
	}

	/// <summary>
	/// The inactive holder of prefabs and templates: they stay out of the frame loop, and their copies are active.
	/// </summary>
	public static Transform Prefabs()
	{
		if (s_Prefabs == null)
		{
			s_Prefabs = Host.Make("Prefabs").transform;
		}
		return s_Prefabs;
	}

	private static Transform s_Prefabs;

	private static ResourcePool Pool<T>(string name, Transform parent) where T : AnimatedFont
	{
		ResourcePool pool = Host.Make(name, parent).AddComponent<ResourcePool>();
		GameObject popUp = Host.Make(typeof(T).Name, pool.transform);
		popUp.AddComponent<Renderer>();
		T font = popUp.AddComponent<T>();
		font.m_Text = popUp.AddComponent<TextMesh>();
		AnimatedScore score = font as AnimatedScore;
		if (score != null)
		{
			score.m_Sparks = Host.Make("Sparks", popUp.transform).AddComponent<ParticleSystem>();
		}
		AnimatedText text = font as AnimatedText;
		if (text != null)
		{
			text.m_Sparks = Host.Make("Sparks", popUp.transform).AddComponent<ParticleSystem>();
			Clips(popUp, Clip("Intro", 1f, "OnIntroCompleted"));
		}
		popUp.SetActive(false);
		pool.m_Prefab = popUp;
		return pool;
	}
}
