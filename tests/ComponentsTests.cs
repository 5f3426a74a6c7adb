using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ComponentsTests
{
	/// <summary>Keeps what its subjects notify.</summary>
	class Recorder : Observer
	{
		public List<object> m_Args = new List<object>();
		public override void OnNotify(ISubject subject, object args) { m_Args.Add(args); }
	}

	static GameObject Part(string name, float width)
	{
		GameObject go = Host.Make(name);
		go.AddComponent<Renderer>().localBounds = new Bounds(Vector3.zero, new Vector3(width, 1f, 0f));
		return go;
	}

	[Fact]
	public void LivesAreCentredCappedAndRemovedFromTheRight()
	{
		Host.Reset();
		GameObject root = Host.Make("Lives");
		MivilinLife lives = root.AddComponent<MivilinLife>();
		lives.m_LeftPartTemplate = Part("Left", 1f);
		lives.m_MiddlePartTemplate = Part("Middle", 2f);
		lives.m_RightPartTemplate = Part("Right", 1f);
		lives.m_LifeTemplate = Host.Make("Life");
		lives.m_LifeContainer = Host.Make("Container", root.transform).transform;
		root.SetActive(true);
		Assert.True(lives.IsDead);

		lives.InitLife(3);
		Transform row = lives.m_LifeContainer;
		float[] xs = new float[row.childCount];
		for (int i = 0; i < xs.Length; i++)
		{
			xs[i] = row.GetChild(i).position.x;
		}
		Assert.Equal(new[] { -2f, 0f, 2f, -3.5f, 3.5f }, xs);

		lives.RemoveLife();
		Host.Step();
		Assert.Equal(new[] { 1, 1, 0 }, new[] { row.GetChild(0).childCount, row.GetChild(1).childCount, row.GetChild(2).childCount });
		lives.RemoveLife();
		lives.RemoveLife();
		Host.Step();
		Assert.True(lives.IsDead);
		Assert.Equal(0, row.GetChild(0).childCount);
	}

	[Fact]
	public void CounterHidesItemsFirstToLast()
	{
		Host.Reset();
		GameObject root = Host.Make("Counter");
		UICounter counter = root.AddComponent<UICounter>();
		List<GameObject> items = new List<GameObject>();
		for (int i = 0; i < 3; i++)
		{
			items.Add(Host.Make("Item" + i, root.transform));
		}
		Host.Set(counter, "m_UIItems", items);
		root.SetActive(true);
		counter.InitItems();

		counter.RemoveItem();
		counter.RemoveItem();
		Assert.Equal(new[] { false, false, true }, items.ConvertAll(item => item.activeSelf));
		counter.RemoveItem();
		counter.RemoveItem();
		Assert.DoesNotContain(items, item => item.activeSelf);
		counter.InitItems();
		Assert.True(items.TrueForAll(item => item.activeSelf));
	}

	[Fact]
	public void RewardPopsInIdlesHalfASecondAndPopsOut()
	{
		Host.Reset();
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

		reward.PlayReward(25);
		Assert.True(reward.m_Reward.activeSelf);
		Assert.Equal("25!", reward.m_Text.text);
		Assert.True(Host.RunUntil(() => reward.m_RewardAnimation.IsPlaying("idle"), 1f));
		Host.Run(0.4f);
		Assert.True(reward.m_RewardAnimation.IsPlaying("idle"));
		Host.Run(0.2f);
		Assert.True(reward.m_RewardAnimation.IsPlaying("out"));
		Assert.True(Host.RunUntil(() => !reward.m_Reward.activeSelf, 1f));
	}

	static void Tap(Vector3 world)
	{
		// The camera shows one world unit per pixel, centred on the origin.
		Vector2 screen = new Vector2(world.x + Screen.width / 2f, world.y + Screen.height / 2f);
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
		{
			Input.SetTouches(new Touch { fingerId = 1, position = screen, phase = phase });
			Host.Step();
		}
		Input.SetTouches();
	}

	[Fact]
	public void LeavesSpawnWhileStartedAndATappedLeafNotifiesItsBoost()
	{
		GameScene.StartWorld(GameScene.DefaultSavePath("components"));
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
		Recorder boosts = Host.Make("Boosts", root.transform).AddComponent<Recorder>();
		bonus.RegisterObserver(boosts);
		root.SetActive(true);
		List<BonusLeaf> leaves = (List<BonusLeaf>)Host.Get(bonus, "m_SpawnedLeaves");

		Host.Run(1f);
		Assert.Empty(leaves);
		bonus.IsStarted = true;
		Host.Run(3f);
		int count = leaves.Count;
		Assert.InRange(count, 4, 6);
		Assert.All(leaves, l => Assert.Equal(l.m_BoostLevel > 0f ? "feuille1" : "feuille2", l.GetComponent<LandanoSprite>().m_SpriteName));
		bonus.IsStarted = false;
		Host.Run(1f);
		Assert.Equal(count, leaves.Count);

		PauseManager.Instance.IsPaused = true;
		BonusLeaf good = leaves.Find(l => l.m_BoostLevel > 0f);
		BonusLeaf bad = leaves.Find(l => l.m_BoostLevel < 0f);
		Tap(good.transform.position);
		Tap(bad.transform.position);
		PauseManager.Instance.IsPaused = false;
		Assert.Equal(new object[] { 0.5f, -0.5f }, boosts.m_Args);
		Assert.Equal(count - 2, leaves.Count);
		Assert.DoesNotContain(good, leaves);
	}
}
