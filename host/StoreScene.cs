using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The STORE job: the store's pack list (the pack unlocking all, then the six activity packs, each in its slot, buy
/// buttons alternately left and right) reordered by a pack's name, then by a name that matches none, then with the
/// locked packs moved forward; prints the order after each.
/// </summary>
public static class StoreScene
{
	/// <summary>
	/// The height of a slot of the list.
	/// </summary>
	public const float ROW = 150f;

	public static void Run(string[] args)
	{
		GameScene.StartWorld(GameScene.SAVE_PATH);
		StoreScrollItemController store = Build();
		Print("start", store);
		store.ReOrderPacks("SKI_PACK");
		Print("by SKI_PACK", store);
		store.ReOrderPacks("NO_SUCH_PACK");
		Print("by NO_SUCH_PACK", store);
		store.ReOrderActivePacks();
		Print("locked forward", store);
	}

	/// <summary>
	/// The store's list, awake: a slot a row, a pack named after its product in each.
	/// </summary>
	public static StoreScrollItemController Build()
	{
		GameObject root = Host.Make("STORE");
		StoreScrollItemController store = root.AddComponent<StoreScrollItemController>();
		store.OrderedPackList = new List<PackController>();
		List<string> names = new List<string> { PackDefinitionData.UNLOCK_ALL };
		foreach (GameEnums.eActivity activity in Enum.GetValues(typeof(GameEnums.eActivity)))
		{
			names.Add(activity + "_PACK");
		}
		foreach (string name in names)
		{
			int row = store.OrderedPackList.Count;
			Transform slot = Host.Make("Slot" + row, root.transform).transform;
			slot.localPosition = new Vector3(0f, -ROW * row, 0f);
			CustomPackController pack = Host.Make<CustomPackController>(name, slot, Vector3.zero);
			pack.Pack = new PackDefinitionData { m_ProductName = name };
			pack.m_ButtonOnLeft = row % 2 == 0;
			pack.m_Button = Host.Make("BuyButton", pack.transform).transform;
			pack.m_Button.localPosition = new Vector3(pack.m_ButtonOnLeft ? -200f : 200f, 0f, 0f);
			store.OrderedPackList.Add(pack);
		}
		root.SetActive(true);
		return store;
	}

	/// <summary>
	/// The packs as the slots hold them, top first, with their button's side and whether they are bought.
	/// </summary>
	public static void Print(string step, StoreScrollItemController store)
	{
		List<string> order = new List<string>();
		foreach (Transform slot in store.transform)
		{
			CustomPackController pack = slot.GetChild(0).GetComponent<CustomPackController>();
			order.Add(pack.name + (pack.m_ButtonOnLeft ? "(<" : "(>") + (pack.Pack.IsUnlocked ? ",bought)" : ")"));
		}
		Debug.Log("order " + step + ": " + string.Join(" ", order));
	}
}
