using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The COMPONENTS job: `components [LIVES [REMOVED [ITEMS_REMOVED [LEAVES_TAPPED]]]]`, by default 3 4 4 2. Each
/// component on its own as its scene holds it: the lives bar (end pieces, segments, a life each) given LIVES and
/// losing REMOVED; the counter of LIVES items losing ITEMS_REMOVED; the score reward with its clips and text; four
/// beams of light; a falling particle; the bonus manager with the runner, the spawn curve and the leaf prefab, its
/// LEAVES_TAPPED taps alternately on a good and a bad leaf; a store anchor placing its linked model.
/// </summary>
public static class ComponentsScene
{
	/// <summary>
	/// Prints each boost its subjects notify and keeps it.
	/// </summary>
	public class BoostLog : Observer
	{
		public List<object> m_Args = new List<object>();

		public override void OnNotify(ISubject subject, object args)
		{
			m_Args.Add(args);
			Debug.Log("boost notified: " + args);
		}
	}

	public static void Run(string[] args)
	{
		int[] counts = { 3, 4, 4, 2 };
		for (int i = 0; i < args.Length && i < counts.Length; i++)
		{
			counts[i] = int.Parse(args[i], CultureInfo.InvariantCulture);
		}
		GameScene.StartWorld(GameScene.SAVE_PATH);

		MivilinLife lives = Lives();
		lives.InitLife(counts[0]);
		Debug.Log("lives " + counts[0] + ": " + Bar(lives));
		for (int i = 1; i <= counts[1]; i++)
		{
			bool dead = lives.IsDead;
			lives.RemoveLife();
			Host.Step();
			Debug.Log("remove life " + i + ": " + Bar(lives) + (dead ? " (already dead: nothing changes)" : lives.IsDead ? " (dead)" : ""));
		}

		UICounter counter = Counter(counts[0]);
		List<GameObject> items = (List<GameObject>)Host.Get(counter, "m_UIItems");
		counter.InitItems();
		for (int i = 1; i <= counts[2]; i++)
		{
			counter.RemoveItem();
			Debug.Log("remove item " + i + ": " + string.Join(" ", items.ConvertAll(item => item.name + (item.activeSelf ? " on" : " off"))));
		}

		ProgressiveReward reward = Reward();
		reward.PlayReward(25);
		Debug.Log("reward: text " + reward.m_Text.text);
		Watch("reward", () => !reward.m_Reward.activeSelf ? "hidden" : Array.Find(new[] { "in", "idle", "out" }, reward.m_RewardAnimation.IsPlaying), 2f);

		BeamOfLight beams = Beams(4);
		List<Animation> all = new List<Animation>(beams.GetComponentsInChildren<Animation>());
		Watch("beams playing", () => string.Join(" ", all.FindAll(beam => beam.IsPlaying("Beam")).ConvertAll(beam => beam.name)), 7f);

		FallingParticle particle = Particle();
		for (int i = 0; i <= 6; i++)
		{
			Debug.Log("particle at " + (i * 0.5f).ToString("0.0", CultureInfo.InvariantCulture) + " s: " + particle.transform.position + " up " + particle.transform.up);
			Host.Run(0.5f);
		}

		BoostLog boosts;
		BonusManager bonus = Bonus(out boosts);
		List<BonusLeaf> leaves = (List<BonusLeaf>)Host.Get(bonus, "m_SpawnedLeaves");
		List<BonusLeaf> seen = new List<BonusLeaf>();
		Func<string> last = () =>
		{
			seen.AddRange(leaves.FindAll(l => !seen.Contains(l)));
			return seen.Count == 0 ? "" : seen.Count + " spawned, last " + Leaf(seen[seen.Count - 1], false) + ", " + leaves.Count + " falling";
		};
		Watch("leaves, not started", last, 1f);
		bonus.IsStarted = true;
		Watch("leaves, started", last, 3f, () => leaves.Exists(l => l.m_BoostLevel < 0f) && leaves.Exists(l => l.m_BoostLevel > 0f));
		bonus.IsStarted = false;
		Watch("leaves, stopped", last, 1f);
		PauseManager.Instance.IsPaused = true;
		for (int i = 0; i < counts[3] && leaves.Count > 0; i++)
		{
			BonusLeaf leaf = leaves.Find(l => l.m_BoostLevel > 0f == (i % 2 == 0)) ?? leaves[0];
			Debug.Log("tap " + Leaf(leaf, true));
			GameScene.Tap(leaf.transform);
		}
		PauseManager.Instance.IsPaused = false;
		Debug.Log("leaves left: " + leaves.Count + ", boosts " + boosts.m_Args.Count);

		GameObject model = Host.Make("PackModel");
		StoreAnchor anchor = Anchor();
		anchor.SetLinkedObject(model);
		Debug.Log("model at " + model.transform.position + " scale " + model.transform.localScale);
		anchor.PlaceItem();
		Debug.Log("placed at " + anchor.name + ": " + model.transform.position + " scale " + model.transform.localScale);
	}

	/// <summary>
	/// Runs frames for that many seconds, then on until done, if given (10 s at most), printing the time and the
	/// state each time it changes.
	/// </summary>
	private static void Watch(string what, Func<string> state, float seconds, Func<bool> done = null)
	{
		string was = null;
		for (float t = 0f; t < seconds || done != null && !done() && t < seconds + 10f; t += Host.FRAME)
		{
			string now = state();
			if (now != was)
			{
				Debug.Log(t.ToString("0.00", CultureInfo.InvariantCulture) + " s " + what + ": " + (now == "" ? "-" : now));
				was = now;
			}
			Host.Step();
		}
	}

	/// <summary>
	/// The bar's pieces left to right, with their x: the caps, each segment with its life or empty.
	/// </summary>
	private static string Bar(MivilinLife lives)
	{
		List<Transform> parts = new List<Transform>();
		foreach (Transform part in lives.m_LifeContainer)
		{
			parts.Add(part);
		}
		parts.Sort((a, b) => a.position.x.CompareTo(b.position.x));
		return string.Join(" ", parts.ConvertAll(part => (!part.name.StartsWith("Middle") ? part.name.Replace("(Clone)", "") : part.childCount > 0 ? "life" : "empty") + "@" + part.position.x));
	}

	private static string Leaf(BonusLeaf leaf, bool where)
	{
		return (leaf.m_BoostLevel > 0f ? "good" : "bad") + (where ? " leaf at " + leaf.transform.position : leaf.m_HintAnimation.IsPlaying("hint") ? " hinting" : "");
	}

	private static GameObject Part(string name, float width)
	{
		GameObject go = Host.Make(name);
		go.AddComponent<Renderer>().localBounds = new Bounds(Vector3.zero, new Vector3(width, 1f, 0f));
		return go;
	}

	/// <summary>
	/// The lives bar, awake and empty: the left and right caps 1 wide, the segment 2 wide, the life, the row.
	/// </summary>
	public static MivilinLife Lives()
	{
		GameObject root = Host.Make("Lives");
		MivilinLife lives = root.AddComponent<MivilinLife>();
		lives.m_LeftPartTemplate = Part("Left", 1f);
		lives.m_MiddlePartTemplate = Part("Middle", 2f);
		lives.m_RightPartTemplate = Part("Right", 1f);
		lives.m_LifeTemplate = Host.Make("Life");
		lives.m_LifeContainer = Host.Make("Container", root.transform).transform;
		root.SetActive(true);
		return lives;
	}

	/// <summary>
	/// The counter with that many items, awake.
	/// </summary>
	public static UICounter Counter(int count)
	{
		GameObject root = Host.Make("Counter");
		UICounter counter = root.AddComponent<UICounter>();
		List<GameObject> items = new List<GameObject>();
		for (int i = 0; i < count; i++)
		{
			items.Add(Host.Make("Item" + i, root.transform));
		}
		Host.Set(counter, "m_UIItems", items);
		root.SetActive(true);
		return counter;
	}

	/// <summary>
	/// The score reward, awake and hidden: its in (OnIntroCompleted), idle and out (OnOutroCompleted) clips, the
	/// animated null and the text.
	/// </summary>
	public static ProgressiveReward Reward()
	{
		GameObject root = Host.Make("ProgressiveReward");
		ProgressiveReward reward = root.AddComponent<ProgressiveReward>();
		reward.m_RewardAnimation = GameScene.Clips(root, GameScene.Clip("in", 0.3f, "OnIntroCompleted"),
			GameScene.Clip("idle", 1f, null, WrapMode.Loop), GameScene.Clip("out", 0.3f, "OnOutroCompleted"));
		reward.m_Reward = Host.Make("Reward", root.transform);
		reward.m_Reward.SetActive(false);
		reward.m_AnimatedNullObject = Host.Make("AnimatedNull", reward.m_Reward.transform);
		reward.m_TextContainer = Host.Make("TextContainer", root.transform);
		reward.m_Text = GameScene.Text("Text", reward.m_TextContainer.transform, Vector3.zero);
		root.SetActive(true);
		return reward;
	}

	/// <summary>
	/// That many beams of light, each with its 0.8 s clip; awake, so the first is playing.
	/// </summary>
	public static BeamOfLight Beams(int count)
	{
		GameObject root = Host.Make("BeamsOfLight");
		BeamOfLight beams = root.AddComponent<BeamOfLight>();
		beams.m_BeamOfLights = new List<Animation>();
		for (int i = 0; i < count; i++)
		{
			beams.m_BeamOfLights.Add(GameScene.Clips(Host.Make("Beam" + i, root.transform), GameScene.Clip("Beam", 0.8f)));
		}
		root.SetActive(true);
		return beams;
	}

	/// <summary>
	/// A falling particle at the top of the screen, awake.
	/// </summary>
	public static FallingParticle Particle()
	{
		GameObject root = Host.Make("FallingParticle");
		root.transform.position = new Vector3(0f, 300f, 0f);
		root.AddComponent<Renderer>();
		FallingParticle particle = root.AddComponent<FallingParticle>();
		particle.m_MinVelocity = new Vector2(20f, 30f);
		particle.m_MaxVelocity = new Vector2(40f, 60f);
		particle.m_DropRate = 1.5f;
		particle.m_Speed = 1f;
		root.SetActive(true);
		return particle;
	}

	/// <summary>
	/// The bonus manager, awake and not started: the runner, the spawn curve along the top of the screen, the leaf
	/// prefab (sprite, hint clip, button) and an observer of its boosts. The camera shows one world unit per pixel.
	/// </summary>
	public static BonusManager Bonus(out BoostLog boosts)
	{
		Camera.main.orthographicSize = Screen.height / 2f;
		GameObject root = Host.Make("BonusManager");
		BonusManager bonus = root.AddComponent<BonusManager>();
		bonus.m_MivilinContext = Host.Make("Runner", root.transform).AddComponent<MivilinHurdleContext>();
		bonus.m_SpawnZone = Host.Make("SpawnZone", root.transform).AddComponent<CubicBezier>();
		Transform[] points = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			points[i] = Host.Make("Point" + i, bonus.m_SpawnZone.transform).transform;
			points[i].localPosition = new Vector3(-300f + 200f * i, 300f, 0f);
		}
		bonus.m_SpawnZone.m_Start = points[0];
		bonus.m_SpawnZone.m_StartTangent = points[1];
		bonus.m_SpawnZone.m_EndTangent = points[2];
		bonus.m_SpawnZone.m_End = points[3];
		GameObject leaf = Host.Make("Leaf", GameScene.Prefabs());
		BonusLeaf prefab = leaf.AddComponent<BonusLeaf>();
		Host.Set(prefab, "m_Sprite", leaf.AddComponent<LandanoSprite>());
		prefab.m_HintAnimation = GameScene.Clips(leaf, GameScene.Clip("hint", 0.5f));
		leaf.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 1f);
		leaf.AddComponent<UIButton>().RegisterObserver(prefab);
		Host.Set(bonus, "m_LeafPrefab", leaf);
		boosts = Host.Make("Boosts", root.transform).AddComponent<BoostLog>();
		bonus.RegisterObserver(boosts);
		root.SetActive(true);
		return bonus;
	}

	/// <summary>
	/// A store anchor, twice the size, in the store's second slot.
	/// </summary>
	public static StoreAnchor Anchor()
	{
		Transform slot = Host.Make("Slot1").transform;
		slot.position = new Vector3(0f, -StoreScene.ROW, 0f);
		StoreAnchor anchor = Host.Make<StoreAnchor>("ModelAnchor", slot, new Vector3(200f, 20f, 0f));
		anchor.transform.localScale = new Vector3(2f, 2f, 2f);
		slot.gameObject.SetActive(true);
		return anchor;
	}
}
