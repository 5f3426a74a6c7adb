using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers shared by the activities and menus: telemetry of a played activity, finding nodes by
/// name, voice lines that do not repeat, and the store.
/// </summary>
public class GenericFunctions
{
	/// <summary>
	/// Starts timing the activity's session for the telemetry.
	/// </summary>
	public static void StartTelemetryEvent(GameEnums.eActivity activity)
	{
		Telemetry.StartTimedEvent(activity.ToString());
	}

	/// <summary>
	/// Ends the activity's telemetry session with its score.
	/// </summary>
	public static void EndTelemetryEvent(GameEnums.eActivity activity, float score)
	{
		Telemetry.EndTimedEvent(activity.ToString(), score.ToString());
	}

	/// <summary>
	/// Adds to nodes every node under root (root excluded) named name.
	/// </summary>
	public static void FindChildByName(Transform root, ref List<Transform> nodes, string name)
	{
		foreach (Transform child in root)
		{
			if (child.name == name)
			{
				nodes.Add(child);
			}
			FindChildByName(child, ref nodes, name);
		}
	}

	/// <summary>
	/// Plays one of the lines at random and takes it out of the list, so it is not heard again
	/// until the list is refilled. Nothing plays once the list is empty.
	/// </summary>
	public static void PlayNonRepeatableRandomVO(List<VOController.sVOInfo> lines)
	{
		if (lines.Count == 0)
		{
			return;
		}
		int index = Random.Range(0, lines.Count);
		if (VOController.Instance.PlayVO(lines[index]))
		{
			lines.RemoveAt(index);
		}
	}

	/// <summary>
	/// Whether the player has bought content, as the store's billing records it.
	/// </summary>
	public static bool HasPurchasedContent()
	{
		return InAppStore.Instance.HasPurchases;
	}

	/// <summary>
	/// Sends the player to the store's billing to buy the product.
	/// </summary>
	public static void GoToStore(string productName)
	{
		InAppStore.Instance.Purchase(productName);
	}
}
