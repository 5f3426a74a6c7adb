using UnityEngine;

/// <summary>
/// Shows the localized string of a key in the text mesh of its object.
/// </summary>
public class LocalizedText : MonoBehaviour
{
	/// <summary>
	/// Shows the localized string of a key.
	/// </summary>
	public void SetKey(string key)
	{
		GetComponent<TextMesh>().text = LocalizationManager.Instance.GetLocalizedString(key);
	}
}
