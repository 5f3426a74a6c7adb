/// <summary>
/// A pack sold in the store, by its product name.
/// </summary>
public class PackDefinitionData
{
	/// <summary>
	/// The product name of the pack that unlocks every activity.
	/// </summary>
	public const string UNLOCK_ALL = "UNLOCK_ALL";

	/// <summary>
	/// The pack's product name in the store.
	/// </summary>
	public string m_ProductName;

	/// <summary>
	/// Whether the pack was bought.
	/// </summary>
	public bool IsUnlocked
	{
		get { return CustomLockableItem.IsItemUnlocked(m_ProductName); }
	}
}
