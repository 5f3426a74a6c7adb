/// <summary>
/// Whether a store item (a pack, by its product name) is unlocked: only once it was bought.
/// </summary>
public class CustomLockableItem
{
	/// <summary>
	/// True only when the store has the item as bought.
	/// </summary>
	public static bool IsItemUnlocked(string itemName)
	{
		return InAppStore.Instance.IsPurchased(itemName);
	}
}
