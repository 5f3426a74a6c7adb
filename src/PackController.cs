using UnityEngine;

/// <summary>
/// A pack's entry in the store; its object is named after the pack.
/// </summary>
public class PackController : MonoBehaviour
{
	/// <summary>
	/// The pack shown.
	/// </summary>
	public PackDefinitionData Pack;
}
