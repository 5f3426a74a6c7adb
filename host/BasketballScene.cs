using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The BASKETBALL scene: the court (floor, back wall, side walls with multipliers, backboard, pole, hoop, net trigger,
/// target), the rack of balls and the ball prefab, the hand and its clips, the clock, countdown, hint and HUDs, with
/// the basketball states. World units are 1/100 game metre; the camera looks along +z at the hoop, and swipes are read
/// through an orthographic camera of one world unit per pixel.
/// Job: `basketball [x1,y1,x2,y2 ...]`: each swipe's start and end in screen pixels, played one per throw; then the
/// run waits for the 30 s timer and the result screen.
/// </summary>
public static class BasketballScene
{
	/// <summary>
	/// Two swishes, a swish off the right wall, a swipe too short to reach the hoop, a swish with the money ball and a
	/// miss wide to the left.
	/// </summary>
	public static readonly string[] DEFAULT_SWIPES = { "512,100,512,300", "512,100,512,300", "512,100,580,300", "512,100,512,150", "512,100,512,300", "512,100,300,300" };

	/// <summary>
	/// The hoop's centre, where the balls are aimed.
	/// </summary>
	public static readonly Vector3 HOOP = new Vector3(0f, 300f, 400f);

	private const float RIM_RADIUS = 42f;
	private const float BALL_SIZE = 16f;
	private const float COURT_HALF_WIDTH = 60f;

	public static void Run(string[] args)
	{
		Play(args.Length > 0 ? args : DEFAULT_SWIPES, GameScene.SAVE_PATH);
	}

	/// <summary>
	/// Opens the game on the court, throws one swipe per ball as the game waits for it, and runs until the result
	/// screen (or a minute after the swipes). Returns the scene.
	/// </summary>
	public static GameScene Play(string[] swipes, string savePath)
	{
		GameScene.StartWorld(savePath);
		GameScene scene = null;
		// An agile character: its dexterity steers a ball off the wall back to the hoop.
		GameScene.Open(GameEnums.eActivity.BASKETBALL, () => scene = Build(), GameEnums.eCharacter.BRAINY_MIVILIN);
		foreach (string swipe in swipes)
		{
			float[] coords = Array.ConvertAll(swipe.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture));
			if (!Host.RunUntil(() => scene != null && scene.m_Activity.CurrentState != null && scene.m_Activity.CurrentState.StateId == eBasketballStateId.INPUT_STATE, 60f))
			{
				break;
			}
			Debug.Log("swipe: (" + coords[0] + "," + coords[1] + ") to (" + coords[2] + "," + coords[3] + "), score " + ActivityManager.Instance.CurrentScore);
			Touch(TouchPhase.Began, coords[0], coords[1]);
			Touch(TouchPhase.Ended, coords[2], coords[3]);
			Input.SetTouches();
		}
		Host.RunUntil(() => GameScene.s_Result != null, 60f);
		return scene;
	}

	private static void Touch(TouchPhase phase, float x, float y)
	{
		Input.SetTouches(new UnityEngine.Touch { fingerId = 1, position = new Vector2(x, y), phase = phase });
		Host.Step();
	}

	/// <summary>
	/// The basketball view as its scene holds it.
	/// </summary>
	public static GameScene Build()
	{
		GameScene scene = GameScene.Build<BasketballGameView, BasketballPlayState, BasketballContext>(GameEnums.eActivity.BASKETBALL);
		BasketballContext context = (BasketballContext)scene.m_Activity;
		Transform ui = scene.m_UI.transform;
		Physics.gravity = new Vector3(0f, -981f, 0f);
		// The court is on the Basketball layer, which a ball joins when thrown ("Activate the collisions"): racked balls
		// (Default layer) do not meet it, though with no collision response here they drop through the rack.
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Default"), LayerMask.NameToLayer("Basketball"));

		State<BasketballLoadingState>(context, eBasketballStateId.LOADING_STATE);
		State<BasketballIntroState>(context, eBasketballStateId.INTRO_STATE);
		BasketballCountdownState countdownState = State<BasketballCountdownState>(context, eBasketballStateId.COUNTDOWN_STATE);
		State<BasketballInputState>(context, eBasketballStateId.INPUT_STATE);
		BasketballGameRechargeState recharge = State<BasketballGameRechargeState>(context, eBasketballStateId.GAME_RECHARGE_STATE);
		State<BasketballOutroState>(context, eBasketballStateId.OUTRO_STATE);
		State<BasketballDefaultState>(context, eBasketballStateId.DEFAULT_STATE);

		GameTimer timer = Host.Make<GameTimer>("GameTimer", context.transform, Vector3.zero);
		timer.RegisterObserver(context);
		Host.Set(context, "m_GameTimer", timer);
		context.m_TimerExpireSFX = new AudioClip { name = "TimerExpire" };

		// The court.
		GameObject court = Host.Make("Court", context.transform);
		context.m_3DParent = court;
		Surface("Floor", court.transform, BasketballColliderBase.eColliderType.FLOOR, new Vector3(0f, -5f, 0f), new Vector3(90f, 0f, 0f), new Vector3(4000f, 10f, 4000f));
		Surface("BackWall", court.transform, BasketballColliderBase.eColliderType.BACK_WALL, new Vector3(0f, 300f, 505f), Vector3.zero, new Vector3(400f, 600f, 10f));
		Surface("BackBoard", court.transform, BasketballColliderBase.eColliderType.BACK_BOARD, new Vector3(0f, 355f, 450f), Vector3.zero, new Vector3(120f, 120f, 4f));
		Surface("Pole", court.transform, BasketballColliderBase.eColliderType.POLE, new Vector3(0f, 150f, 475f), Vector3.zero, new Vector3(10f, 300f, 10f));
		foreach (float side in new[] { -1f, 1f })
		{
			BasketballColliderBase wall = Surface(side < 0f ? "LeftWall" : "RightWall", court.transform, BasketballColliderBase.eColliderType.SIDE_WALL, new Vector3(side * (COURT_HALF_WIDTH + 5f), 300f, 250f), new Vector3(0f, 90f, 0f), new Vector3(10f, 600f, 500f), typeof(BasketballWallMultiplier));
			((BasketballWallMultiplier)wall).m_Multiplier = 1;
		}
		// The rim: four bars round the hoop's opening; the net: a trigger under it.
		BasketballColliderBase hoop = Surface("Hoop", court.transform, BasketballColliderBase.eColliderType.HOOP, HOOP, Vector3.zero, Vector3.zero);
		foreach (Vector3 bar in new[] { Vector3.forward, -Vector3.forward, Vector3.right, -Vector3.right })
		{
			BoxCollider box = bar == Vector3.forward ? hoop.GetComponent<BoxCollider>() : hoop.gameObject.AddComponent<BoxCollider>();
			box.center = bar * (RIM_RADIUS + 2f);
			box.size = bar.x == 0f ? new Vector3(2f * RIM_RADIUS + 8f, 4f, 4f) : new Vector3(4f, 4f, 2f * RIM_RADIUS + 8f);
		}
		BasketballColliderBase net = Surface("Net", court.transform, BasketballColliderBase.eColliderType.NET, HOOP, Vector3.zero, new Vector3(1.4f * RIM_RADIUS, 30f, 1.4f * RIM_RADIUS));
		net.GetComponent<BoxCollider>().center = new Vector3(0f, -20f, 0f);
		net.GetComponent<BoxCollider>().isTrigger = true;
		context.m_Target = Host.Make("Target", court.transform).transform;
		context.m_Target.position = HOOP;
		ParticleSystem sparkles = Host.Make<ParticleSystem>("BasketMadeVFX", court.transform, HOOP);
		sparkles.gameObject.AddComponent<RandomParticleColor>();
		Host.Set(context, "m_BasketMadeVFX", sparkles);

		// The balls: the one ready to shoot, the rack, and the prefab new balls are made from.
		Camera swipeCamera = Host.Make<Camera>("OrthographicCamera", court.transform, Vector3.zero);
		swipeCamera.orthographicSize = Screen.height / 2f;
		Texture2D ramp = new Texture2D { name = "MoneyBallRamp" };
		Texture2D skin = new Texture2D { name = "MoneyBall" };
		context.m_ReadyToShootLocation = Host.Make("ReadyToShoot", court.transform).transform;
		context.m_ReadyToShootLocation.position = new Vector3(0f, 100f, 0f);
		context.m_StartSpawnLocation = Host.Make("StartSpawn", court.transform).transform;
		context.m_StartSpawnLocation.position = new Vector3(140f, 60f, 20f);
		context.m_FinishSpawnLocation = Host.Make("FinishSpawn", court.transform).transform;
		context.m_FinishSpawnLocation.position = new Vector3(110f, 60f, 20f);
		context.m_CurrentBall = Ball("Ball", court.transform, context.m_ReadyToShootLocation.position, swipeCamera, context.m_Target, ramp, skin);
		context.m_RackOfBalls = new List<BasketballSwipeDetector>();
		for (int i = 0; i < 3; i++)
		{
			context.m_RackOfBalls.Add(Ball("RackBall" + i, court.transform, new Vector3(50f + 20f * i, 60f, 20f), swipeCamera, context.m_Target, ramp, skin));
		}
		Host.Set(recharge, "m_BallPrefab", Ball("Basketball", GameScene.Prefabs(), Vector3.zero, swipeCamera, context.m_Target, ramp, skin).gameObject);

		// The hand, with its generic and purple looks and its clips.
		BasketballHand hand = Host.Make<BasketballHand>("Hand", court.transform, new Vector3(30f, 60f, -20f));
		foreach (string look in new[] { "generic", "purple" })
		{
			GameObject node = Host.Make(look, hand.transform);
			node.AddComponent<Renderer>();
			node.AddComponent<BudgeSprite>();
		}
		GameScene.Clips(hand.gameObject, GameScene.Clip("hand pick up ball", 3f), GameScene.Clip("throw ball", 0.5f), GameScene.Clip("hand idle 2", 1f, null, WrapMode.Loop), GameScene.Clip("payoff_win", 1.5f), GameScene.Clip("Payoff_lose", 1.5f));
		Host.Set(hand, "m_RandomPickupBallSFX", new List<AudioClip> { new AudioClip { name = "PickupBall" } });
		Host.Set(hand, "m_RandomThrowBallSFX", new List<AudioClip> { new AudioClip { name = "ThrowBall" } });
		hand.gameObject.SetActive(false);
		context.m_Hand = hand;

		// The HUDs: score displays, clock, countdown, streak display and the swipe hint.
		scene.AddScoreDisplays(out context.m_ScoreTrophyManager, out context.m_ScoreLeaderboardManager);
		BasketballClock clock = Host.Make<BasketballClock>("Clock", ui, new Vector3(0f, 340f, 0f));
		foreach (string digit in new[] { "m_SecondsTens", "m_SecondsOnes", "m_MilliTens", "m_MilliOnes", "m_Colon" })
		{
			BudgeSprite sprite = Host.Make<BudgeSprite>(digit.Substring(2), clock.transform, Vector3.zero);
			for (int i = 0; i < 10; i++)
			{
				sprite.m_SpriteNames.Add("Clock" + i);
			}
			Host.Set(clock, digit, sprite);
		}
		Host.Set(clock, "m_ExpiringSFX", new AudioClip { name = "ClockExpiring" });
		Host.Set(context, "m_Clock", clock);
		ActivityCountdown countdown = Host.Make<ActivityCountdown>("Countdown", ui, Vector3.zero);
		List<GameObject> numbers = new List<GameObject>();
		foreach (string number in new[] { "Go", "1", "2", "3" })
		{
			GameObject go = Host.Make(number, countdown.transform);
			go.SetActive(false);
			numbers.Add(go);
		}
		Host.Set(countdown, "m_CountdownNumbers", numbers);
		Host.Set(countdown, "m_CircleBack", Host.Make("CircleBack", countdown.transform));
		Host.Set(countdown, "m_CountdownSFX", new AudioClip { name = "Countdown" });
		countdown.RegisterObserver(countdownState);
		Host.Set(countdownState, "m_Countdown", countdown);
		Host.Set(context, "m_StreakMultiplierDisplay", GameScene.Text("StreakMultiplier", ui, new Vector3(0f, 250f, 0f)));
		DragArrowHint hint = Host.Make<DragArrowHint>("SwipeHint", ui, Vector3.zero);
		GameScene.Clips(hint.gameObject, GameScene.Clip("HandHintBasketball", 1f, null, WrapMode.Loop));
		Host.Set(context, "m_HintAnimation", hint);
		return scene;
	}

	private static T State<T>(BasketballContext context, string id) where T : BasketballState
	{
		T state = Host.Make<T>(id, context.transform, Vector3.zero);
		state.m_BasketballStateId = id;
		return state;
	}

	/// <summary>
	/// A court surface on the Basketball layer: a box of that world size whose forward axis (its facing) is set by
	/// its rotation, with the bounce sound.
	/// </summary>
	private static BasketballColliderBase Surface(string name, Transform parent, BasketballColliderBase.eColliderType type, Vector3 position, Vector3 euler, Vector3 worldSize, Type kind = null)
	{
		GameObject go = Host.Make(name, parent);
		go.layer = LayerMask.NameToLayer("Basketball");
		go.transform.position = position;
		go.transform.rotation = Quaternion.Euler(euler);
		Vector3 size = Quaternion.Inverse(go.transform.rotation) * worldSize;
		go.AddComponent<BoxCollider>().size = new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z));
		BasketballColliderBase surface = (BasketballColliderBase)go.AddComponent(kind ?? typeof(BasketballColliderBase));
		surface.m_ColliderType = type;
		Host.Set(surface, "m_BallSounds", new List<AudioClip> { new AudioClip { name = "Bounce" + type } });
		return surface;
	}

	/// <summary>
	/// A ball at rest: its look, its box, its body and its swipe detector.
	/// </summary>
	private static BasketballSwipeDetector Ball(string name, Transform parent, Vector3 position, Camera swipeCamera, Transform target, Texture2D ramp, Texture2D skin)
	{
		GameObject go = Host.Make(name, parent);
		go.transform.position = position;
		go.AddComponent<Renderer>().material = new Material();
		go.AddComponent<BoxCollider>().size = Vector3.one * BALL_SIZE;
		go.AddComponent<Rigidbody>().isKinematic = true;
		BasketballSwipeDetector ball = go.AddComponent<BasketballSwipeDetector>();
		ball.m_OrthographicCam = swipeCamera;
		ball.m_Target = target;
		Host.Set(ball, "m_MoneyBallRampTexture", ramp);
		Host.Set(ball, "m_MoneyBallBallTexture", skin);
		return ball;
	}
}
