/*
 * These tests build each UI component on its own through ComponentsScene and drive time with Host:
 * the lives row, the item counter, the reward popup and the bonus leaves. Host.Reset clears the
 * shared state before most tests, and Host.Get reads a component's internal list by field name so
 * that the test can watch it change.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ComponentsTests
{
	[Fact]
	public void LivesAreCentredCappedAndRemovedFromTheRight()
	{
		Host.Reset();
		MivilinLife lives = ComponentsScene.Lives();
		// Before InitLife there are no lives, so the row counts as dead.
		Assert.True(lives.IsDead);

		lives.InitLife(3);
		Transform row = lives.m_LifeContainer;
		float[] xs = new float[row.childCount];
		for (int i = 0; i < xs.Length; i++)
		{
			xs[i] = row.GetChild(i).position.x;
		}
		// With three lives, the first three slots sit 2 apart at −2, 0 and 2, centred on the row,
		// while slots 3 and 4 stay at ±3.5.
		Assert.Equal(new[] { -2f, 0f, 2f, -3.5f, 3.5f }, xs);

		lives.RemoveLife();
		// A frame must pass before the removed life object is gone from its slot.
		Host.Step();
		// The rightmost filled slot is the one emptied.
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
		UICounter counter = ComponentsScene.Counter(3);
		List<GameObject> items = (List<GameObject>)Host.Get(counter, "m_UIItems");
		counter.InitItems();

		counter.RemoveItem();
		counter.RemoveItem();
		Assert.Equal(new[] { false, false, true }, items.ConvertAll(item => item.activeSelf));
		counter.RemoveItem();
		// A fourth removal after all items are hidden must not throw.
		counter.RemoveItem();
		Assert.DoesNotContain(items, item => item.activeSelf);
		counter.InitItems();
		Assert.True(items.TrueForAll(item => item.activeSelf));
	}

	[Fact]
	public void RewardPopsInIdlesHalfASecondAndPopsOut()
	{
		Host.Reset();
		ProgressiveReward reward = ComponentsScene.Reward();

		reward.PlayReward(25);
		Assert.True(reward.m_Reward.activeSelf);
		Assert.Equal("25!", reward.m_Text.text);
		// RunUntil reports whether the condition was met within 1 s.
		Assert.True(Host.RunUntil(() => reward.m_RewardAnimation.IsPlaying("idle"), 1f));
		Host.Run(0.4f);
		Assert.True(reward.m_RewardAnimation.IsPlaying("idle"));
		// The idle phase lasts about half a second: it is still playing at 0.4 s and has turned to
		// "out" by 0.6 s.
		Host.Run(0.2f);
		Assert.True(reward.m_RewardAnimation.IsPlaying("out"));
		Assert.True(Host.RunUntil(() => !reward.m_Reward.activeSelf, 1f));
	}

	[Fact]
	public void LeavesSpawnWhileStartedAndATappedLeafNotifiesItsBoost()
	{
		GameScene.StartWorld(Path.GetTempFileName());
		ComponentsScene.BoostLog boosts;
		BonusManager bonus = ComponentsScene.Bonus(out boosts);
		List<BonusLeaf> leaves = (List<BonusLeaf>)Host.Get(bonus, "m_SpawnedLeaves");

		Host.Run(1f);
		Assert.Empty(leaves);
		bonus.IsStarted = true;
		// Leaves spawn only while IsStarted is true; 3 s of spawning gives between 4 and 6 leaves,
		// and stopping keeps the ones already spawned.
		Host.Run(3f);
		int count = leaves.Count;
		Assert.InRange(count, 4, 6);
		// Leaves with a positive boost use "feuille1", and all others use "feuille2".
		Assert.All(leaves, l => Assert.Equal(l.m_BoostLevel > 0f ? "feuille1" : "feuille2", l.GetComponent<LandanoSprite>().m_SpriteName));
		bonus.IsStarted = false;
		Host.Run(1f);
		Assert.Equal(count, leaves.Count);

		// Taps still register while paused, and each one notifies its boost in tap order and
		// removes the leaf from the spawned list.
		PauseManager.Instance.IsPaused = true;
		BonusLeaf good = leaves.Find(l => l.m_BoostLevel > 0f);
		BonusLeaf bad = leaves.Find(l => l.m_BoostLevel < 0f);
		GameScene.Tap(good.transform);
		GameScene.Tap(bad.transform);
		PauseManager.Instance.IsPaused = false;
		Assert.Equal(new object[] { 0.5f, -0.5f }, boosts.m_Args);
		Assert.Equal(count - 2, leaves.Count);
		Assert.DoesNotContain(good, leaves);
	}
}
