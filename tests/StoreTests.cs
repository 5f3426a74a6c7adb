/*
 * Drives the packs menu and the store's pack list: an unbought pack opens how-to-play, a bought
 * one shows saved trophies and launches its game, and reordering moves a named pack to the front
 * or bought packs to the back.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StoreTests
{
	/// <summary>
	/// Writes the given lines to a temp file used as the save; with none, the save is empty.
	/// </summary>
	static string Save(params string[] lines)
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, lines);
		return path;
	}

	static string TopView()
	{
		// The private view list is read by reflection; its last entry is the top view.
		List<string> names = (List<string>)Host.Get(FlowManager.Instance, "m_ViewNames");
		return names[names.Count - 1];
	}

	[Fact]
	public void UnboughtPackGoesToHowToPlay()
	{
		ScrollItemController menu = PacksScene.Open(Save());
		PacksScene.Press(menu, GameEnums.eActivity.ARCHERY);
		Assert.Equal("HOW_TO_PLAY", TopView());
	}

	[Fact]
	public void BoughtPackShowsSavedTrophiesAndLaunchesItsGame()
	{
		ScrollItemController menu = PacksScene.Open(Save("Trophy.ARCHERY=GOLD"));
		// The game view is registered so pressing the bought pack has a view to open.
		FlowManager.Instance.RegisterView("ARCHERY_GAME", () => new GameObject("ARCHERY_GAME").AddComponent<View>().gameObject);
		InAppStore.Instance.RecordPurchase("ARCHERY_PACK");
		LockablePack archery = menu.GetComponentsInChildren<LockablePack>()[0];
		// A saved gold lists all three trophies.
		Assert.Contains("trophies=Bronze,Silver,Gold", PacksScene.Describe(archery));

		PacksScene.Press(menu, GameEnums.eActivity.ARCHERY);
		// One second of running lets the launch reach the top view.
		Host.Run(1f);
		Assert.Equal("ARCHERY_GAME", TopView());
	}

	[Fact]
	public void ReorderByNameMovesThatPackFirstAndSwapsButtonSides()
	{
		GameScene.StartWorld(Save());
		StoreScrollItemController store = StoreScene.Build();
		CustomPackController first = (CustomPackController)store.OrderedPackList[0];
		CustomPackController ski = (CustomPackController)store.OrderedPackList.Find(p => p.name == "SKI_PACK");
		// The first pack's position and button side are kept, since the reordered pack takes them
		// over.
		Vector3 firstPosition = first.transform.position;
		bool firstSide = first.m_ButtonOnLeft;

		store.ReOrderPacks("SKI_PACK");

		Assert.Same(ski, store.OrderedPackList[0]);
		Assert.Equal(firstPosition, ski.transform.position);
		Assert.Equal(firstSide, ski.m_ButtonOnLeft);
		// The displaced pack gets the opposite side.
		Assert.Equal(!firstSide, first.m_ButtonOnLeft);
		// Side and the sign of the button's x position must agree.
		Assert.True(ski.m_ButtonOnLeft == ski.m_Button.localPosition.x < 0f);
	}

	[Fact]
	public void BoughtPacksMoveBackPastLockedOnesButTheUnlockAllPackStays()
	{
		GameScene.StartWorld(Save());
		InAppStore.Instance.RecordPurchase("ARCHERY_PACK");
		StoreScrollItemController store = StoreScene.Build();
		store.ReOrderPacks("ARCHERY_PACK");
		// After the reorder above, index 1 holds the unlock-all pack.
		PackController unlockAll = store.OrderedPackList[1];
		PackController ski = store.OrderedPackList.Find(p => p.name == "SKI_PACK");

		store.ReOrderActivePacks();
		// The unlock-all pack stays under the second child while bought archery moves back to
		// index 6, under the seventh.
		Assert.Same(store.transform.GetChild(1), unlockAll.transform.parent);
		Assert.Same(store.transform.GetChild(6), store.OrderedPackList[6].transform.parent);
		Assert.Equal("ARCHERY_PACK", store.OrderedPackList[6].name);

		// The next reorder swaps with the pack first on the list, which is first in the scene too.
		store.ReOrderPacks("SKI_PACK");
		Assert.Same(store.transform.GetChild(0), ski.transform.parent);
	}
}
