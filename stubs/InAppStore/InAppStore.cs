// Stand-in for the device's store billing. No payment can be made here: every purchase it is asked for answers unpaid.
// Only a test's own call (RecordPurchase) records a purchase; no setting, start argument, file or date is read, and
// nothing recorded outlives the world it was recorded in.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's billing: the products bought, and the listeners told when a purchase or a restore succeeds.
/// </summary>
public class InAppStore : MonoBehaviour
{
	private const string INSTANCE_OBJECT_NAME = "InAppStore";

	/// <summary>
	/// Called with the product's name when a purchase succeeds.
	/// </summary>
	public Action<string> m_PurchaseSucceeded;

	/// <summary>
	/// Called with the products' names when a restore of past purchases succeeds.
	/// </summary>
	public Action<List<string>> m_RestoreSucceeded;

	private static InAppStore s_Instance = null;

	private List<string> m_Purchased = new List<string>();

	/// <summary>
	/// Lazily creates a host object when none exists.
	/// </summary>
	public static InAppStore Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new GameObject(INSTANCE_OBJECT_NAME).AddComponent<InAppStore>();
			}
			return s_Instance;
		}
	}

	public static bool IsInstanceNull
	{
		get { return s_Instance == null; }
	}

	/// <summary>
	/// Whether any product was bought.
	/// </summary>
	public bool HasPurchases
	{
		get { return m_Purchased.Count > 0; }
	}

	/// <summary>
	/// Whether the product was bought.
	/// </summary>
	public bool IsPurchased(string productName)
	{
		return m_Purchased.Contains(productName);
	}

	/// <summary>
	/// Asks the player to pay for the product: no payment can be made here, so it answers unpaid.
	/// </summary>
	public void Purchase(string productName)
	{
		Debug.Log("store: " + productName + " not bought (unpaid)");
	}

	/// <summary>
	/// A test's part: records the product as bought and tells the listeners.
	/// </summary>
	public void RecordPurchase(string productName)
	{
		m_Purchased.Add(productName);
		if (m_PurchaseSucceeded != null)
		{
			m_PurchaseSucceeded(productName);
		}
	}

	private void OnDestroy()
	{
		s_Instance = null;
	}
}
