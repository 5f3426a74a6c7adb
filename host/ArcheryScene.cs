using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The archery scene: the Mivilin with its bow arm on the left, the target of five rings hanging from its rope on the
/// right and moving between anchors, the arrows counter and the score displays; one world unit is one screen pixel.
/// The job `archery [LEN:ANGLE ...]` plays one game with a character chosen: each drag starts on the Mivilin and pulls
/// LEN pixels straight away from the way the bow should aim, ANGLE degrees above the horizontal.
/// </summary>
public static class ArcheryScene
{
	/// <summary>
	/// Eleven drags: one too short to fire (under 10 pixels), one aimed over the target, the rest at rings.
	/// </summary>
	public static readonly string[] DEFAULT_DRAGS = { "40:7", "5:10", "40:16", "60:45", "40:11", "40:14", "40:28", "40:15", "40:28", "40:17", "40:22" };

	private static readonly int[] RING_POINTS = { 10, 20, 30, 40, 50 };
	private static readonly float[] RING_RADII = { 100f, 80f, 60f, 40f, 20f };

	public static void Run(string[] args)
	{
		ArcheryContext archery = Play(GameScene.SAVE_PATH, args.Length > 0 ? args : DEFAULT_DRAGS);
		Debug.Log("arrows: " + archery.m_NumberArrowsThrown + " shot, " + archery.m_NumberArrowsHitTarget + " on the target");
	}

	/// <summary>
	/// Plays one game from the save: each drag once the bow waits for an arrow, then frames until the result screen.
	/// </summary>
	public static ArcheryContext Play(string savePath, string[] drags)
	{
		GameScene.StartWorld(savePath);
		Camera.main.orthographicSize = Screen.height / 2f;
		GameScene scene = null;
		GameScene.Open(GameEnums.eActivity.ARCHERY, () => scene = Build(), GameEnums.eCharacter.PAPA_MIVILIN);
		ArcheryContext archery = (ArcheryContext)scene.m_Activity;
		foreach (string drag in drags)
		{
			if (!Host.RunUntil(() => archery.CurrentState is ArcheryAimingState || GameScene.s_Result != null, 10f) || GameScene.s_Result != null)
			{
				break;
			}
			Drag(archery, drag);
		}
		Host.RunUntil(() => GameScene.s_Result != null, 10f);
		return archery;
	}

	/// <summary>
	/// Touches the Mivilin, pulls over a few frames, holds while the arm settles, releases; prints the aim and the shot.
	/// </summary>
	private static void Drag(ArcheryContext archery, string drag)
	{
		string[] parts = drag.Split(':');
		float length = float.Parse(parts[0], CultureInfo.InvariantCulture);
		float angle = float.Parse(parts[1], CultureInfo.InvariantCulture) * Mathf.Deg2Rad;
		Vector3 mivilin = archery.Mivilin.collider.bounds.center;
		Vector2 start = new Vector2(mivilin.x + Screen.width / 2f, mivilin.y + Screen.height / 2f);
		Vector2 end = start - new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * length;
		Touch(start, TouchPhase.Began);
		for (int i = 1; i <= 30; i++)
		{
			Touch(Vector2.Lerp(start, end, Mathf.Min(i, 6) / 6f), i <= 6 ? TouchPhase.Moved : TouchPhase.Stationary);
		}
		Transform arm = ((ArcheryAimingState)archery.CurrentState).m_MivilinArm.transform;
		Vector3 toTarget = archery.m_Target.transform.position - arm.position;
		string aim = string.Format(CultureInfo.InvariantCulture, "aim {0:0.0}, target at {1:0.0}", Mathf.Atan2(arm.right.y, arm.right.x) * Mathf.Rad2Deg, Mathf.Atan2(toTarget.y, toTarget.x) * Mathf.Rad2Deg);
		Touch(end, TouchPhase.Ended);
		Input.SetTouches();
		string shot = !(archery.CurrentState is ArcheryProjectileState) ? "not shot" : archery.m_PendingArrowScoreLevel < 0 ? "miss" : archery.m_Target.GetPoints(archery.m_PendingArrowScoreLevel) + " points";
		Debug.Log("drag " + drag + ": " + aim + " -> " + shot);
	}

	private static void Touch(Vector2 position, TouchPhase phase)
	{
		Input.SetTouches(new Touch { fingerId = 1, position = position, phase = phase });
		Host.Step();
	}

	/// <summary>
	/// The archery view as its scene holds it, on the parts every activity's view shares.
	/// </summary>
	public static GameScene Build()
	{
		GameScene scene = GameScene.Build<ArcheryGameView, ArcheryPlayState, ArcheryContext>(GameEnums.eActivity.ARCHERY);
		ArcheryContext archery = (ArcheryContext)scene.m_Activity;
		Transform root = archery.transform;
		Host.Set(scene.m_Play, "m_AmbienceLoop", Sfx("ArcheryAmbience"));

		// The Mivilin, its bow arm turning about the shoulder, the arrow anchor on the bow, and the arrow it copies.
		archery.m_MivilinGlobalContainer = Point("MivilinContainer", root, new Vector3(-350f, -150f, 0f));
		GameObject mivilin = Host.Make("Mivilin", archery.m_MivilinGlobalContainer);
		mivilin.AddComponent<BoxCollider>().size = new Vector3(120f, 160f, 10f);
		GameScene.Clips(mivilin, GameScene.Clip("Start", 0.5f), GameScene.Clip("arrow bending", 0.5f), GameScene.Clip("shoot", 0.3f),
			GameScene.Clip("payoff_win", 2f), GameScene.Clip("payoff_lose", 2f));
		Host.Set(archery, "m_Mivilin", mivilin);
		Transform shoulder = Point("RotationPoint", mivilin.transform, new Vector3(20f, 20f, 0f));
		Transform arm = Point("Arm", shoulder, Vector3.zero);
		archery.m_ArrowAnchor = Point("ArrowAnchor", arm, new Vector3(30f, 0f, 0f));
		archery.m_ArrowTemplate = Arrow();

		// The target: rings from the outer one to the bullseye on the sprite that carries the arrows, the rope above it.
		archery.m_Target = Host.Make<ArcheryTarget>("Target", root, new Vector3(300f, 0f, 0f));
		archery.m_TargetSprite = Point("TargetSprite", archery.m_Target.transform, Vector3.zero);
		List<ArcheryTargetRing> rings = new List<ArcheryTargetRing>();
		for (int i = 0; i < RING_POINTS.Length; i++)
		{
			rings.Add(Ring(archery.m_TargetSprite, RING_POINTS[i], RING_RADII[i]));
		}
		Host.Set(archery.m_Target, "m_Rings", rings);
		archery.m_RopeAnimation = Host.Make<RopeAnimation>("Rope", archery.m_Target.transform, new Vector3(0f, 100f, 0f));
		archery.m_RopeAnimation.m_RopePieces.Add(Host.Make("RopePiece", archery.m_RopeAnimation.transform));
		Host.Set(archery.m_RopeAnimation, "m_CowBellSwingShortSFX", Sfx("CowBellSwingShort"));
		Host.Set(archery.m_RopeAnimation, "m_CowBellSwingLongSFX", Sfx("CowBellSwingLong"));

		archery.m_BendBowSFX = Sfx("BendBow");
		archery.m_UnbendBowSFX = Sfx("UnbendBow");
		archery.m_RandomReleaseSFX = new List<AudioClip> { Sfx("Release1"), Sfx("Release2") };
		archery.m_RandomMissSFX = new List<AudioClip> { Sfx("Miss1"), Sfx("Miss2") };
		archery.m_SequentialHitTargetSFX = new List<AudioClip>();
		foreach (int points in RING_POINTS)
		{
			archery.m_SequentialHitTargetSFX.Add(Sfx("HitTarget" + points));
		}
		archery.m_LoopMoveTargetStartSFX = Sfx("MoveTargetStart");
		archery.m_LoopMoveTargetLoopSFX = Sfx("MoveTargetLoop");
		archery.m_LoopMoveTargetEndSFX = Sfx("MoveTargetEnd");

		Transform clouds = Point("Clouds", root, new Vector3(0f, 300f, 10f));
		archery.m_ParallaxController.m_Layers.Add(clouds);
		archery.m_ParallaxController.m_LayerRatios.Add(1f);

		// The UI: ten arrows to count down, the trophy and leaderboard displays.
		archery.m_ArrowsCounter = Host.Make<ArrowsCounter>("ArrowsCounter", scene.m_UI.transform, new Vector3(-450f, 330f, 0f));
		archery.m_ArrowsCounter.m_Arrows = new GameObject[ArcheryContext.MAX_ARROW];
		for (int i = 0; i < ArcheryContext.MAX_ARROW; i++)
		{
			archery.m_ArrowsCounter.m_Arrows[i] = Point("Arrow" + i, archery.m_ArrowsCounter.transform, new Vector3(20f * i, 0f, 0f)).gameObject;
		}
		scene.AddScoreDisplays(out archery.m_ScoreTrophyManager, out archery.m_ScoreLeaderboardManager);

		// The states, and the drag area the aiming state follows, shown while it aims.
		State<ArcheryLoadingState>(root, eArcheryStateId.LOADING_STATE);
		State<ArcheryIntroState>(root, eArcheryStateId.INTRO_STATE);
		State<ArcheryDefaultState>(root, eArcheryStateId.DEFAULT_STATE);
		ArcheryMoveTargetState move = State<ArcheryMoveTargetState>(root, eArcheryStateId.MOVE_TARGET_STATE);
		move.m_RopeAnimation = archery.m_RopeAnimation;
		move.m_TargetAnchors = new List<Transform>
		{
			Point("TargetAnchor1", root, new Vector3(250f, 100f, 0f)),
			Point("TargetAnchor2", root, new Vector3(320f, -50f, 0f)),
			Point("TargetAnchor3", root, new Vector3(380f, 150f, 0f)),
			Point("TargetAnchor4", root, new Vector3(280f, 20f, 0f)),
		};
		ArcheryAimingState aiming = State<ArcheryAimingState>(root, eArcheryStateId.AIMING_STATE);
		aiming.m_RotationPoint = shoulder.gameObject;
		aiming.m_MivilinArm = arm.gameObject;
		aiming.m_AimingDragTouchArea = Host.Make<AimingTouchableArea>("AimingArea", root, Vector3.zero);
		aiming.m_AimingDragTouchArea.gameObject.AddComponent<BoxCollider>().size = new Vector3(Screen.width, Screen.height, 10f);
		aiming.m_AimingDragTouchArea.m_MivilinCollider = mivilin.collider as BoxCollider;
		aiming.m_AimingDragTouchArea.RegisterObserver(aiming);
		aiming.m_AimingDragTouchArea.gameObject.SetActive(false);
		DragArrowHint hint = Host.Make<DragArrowHint>("DragHint", archery.m_MivilinGlobalContainer, new Vector3(-60f, 0f, 0f));
		GameScene.Clips(hint.gameObject, GameScene.Clip("HandHint", 1f));
		hint.m_ArrowHint = Host.Make("ArrowHint", hint.transform);
		GameScene.Clips(hint.m_ArrowHint, GameScene.Clip("ArrowHint", 1f, null, WrapMode.Loop));
		hint.m_ArrowHint.SetActive(false);
		Host.Set(aiming.m_AimingDragTouchArea, "m_DragHintAnimation", hint);
		ArcheryProjectileState projectile = State<ArcheryProjectileState>(root, eArcheryStateId.PROJECTILE_STATE);
		projectile.m_ArrowLimits = Host.Make<BoxCollider>("ArrowLimits", root, Vector3.zero);
		projectile.m_ArrowLimits.size = new Vector3(Screen.width + 200f, Screen.height + 200f, 200f);
		State<ArcheryTargetHitState>(root, eArcheryStateId.TARGET_HIT_STATE);
		State<ArcheryFailState>(root, eArcheryStateId.FAIL_STATE);
		State<ArcheryOutroState>(root, eArcheryStateId.OUTRO_STATE);
		return scene;
	}

	/// <summary>
	/// The arrow the bow copies for each shot: its visual, the visual it shows once stuck in the target, its tip, and
	/// the star that shines while the bow is drawn.
	/// </summary>
	private static ArcheryArrow Arrow()
	{
		ArcheryArrow arrow = Host.Make<ArcheryArrow>("Arrow", GameScene.Prefabs(), Vector3.zero);
		arrow.m_Visual = Point("Visual", arrow.transform, new Vector3(40f, 0f, 0f)).gameObject;
		arrow.m_OnTargetVisual = Point("OnTargetVisual", arrow.transform, new Vector3(40f, 0f, 0f)).gameObject;
		arrow.m_OnTargetVisual.SetActive(false);
		arrow.m_TipAnchor = Point("Tip", arrow.transform, new Vector3(80f, 0f, 0f));
		arrow.m_ReadyStar = Host.Make<ReadyStarAnimationController>("ReadyStar", arrow.transform, new Vector3(80f, 0f, 0f));
		arrow.m_ReadyStar.m_Animation = GameScene.Clips(arrow.m_ReadyStar.gameObject,
			GameScene.Clip("ArrowReadyStart", 0.3f, "OnStartAnimationDone"), GameScene.Clip("ArrowReadyCycle", 0.6f, null, WrapMode.Loop));
		arrow.m_ReadyStar.gameObject.SetActive(false);
		return arrow;
	}

	/// <summary>
	/// A ring of the target, round, with its edge anchors at the radius.
	/// </summary>
	private static ArcheryTargetRing Ring(Transform parent, int points, float radius)
	{
		ArcheryTargetRing ring = Host.Make<ArcheryTargetRing>("Ring" + points, parent, Vector3.zero);
		ring.m_Points = points;
		ring.m_TopAnchor = Point("Top", ring.transform, new Vector3(0f, radius, 0f));
		ring.m_BottomAnchor = Point("Bottom", ring.transform, new Vector3(0f, -radius, 0f));
		ring.m_LeftAnchor = Point("Left", ring.transform, new Vector3(-radius, 0f, 0f));
		ring.m_RightAnchor = Point("Right", ring.transform, new Vector3(radius, 0f, 0f));
		return ring;
	}

	private static T State<T>(Transform context, string id) where T : ArcheryState
	{
		T state = Host.Make(id, context).AddComponent<T>();
		state.m_ArcheryStateId = id;
		return state;
	}

	private static Transform Point(string name, Transform parent, Vector3 localPosition)
	{
		Transform point = Host.Make(name, parent).transform;
		point.localPosition = localPosition;
		return point;
	}

	private static AudioClip Sfx(string name)
	{
		return new AudioClip { name = name };
	}
}
