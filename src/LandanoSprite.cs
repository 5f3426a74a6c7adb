using UnityEngine;

/// <summary>
/// A sprite showing one named image of its atlas.
/// </summary>
public class LandanoSprite : MonoBehaviour
{
	/// <summary>
	/// The name of the image shown.
	/// </summary>
	public string m_SpriteName;

	/// <summary>
	/// Shows the image of that name.
	/// </summary>
	public void SwitchSprite(string spriteName)
	{
		m_SpriteName = spriteName;
	}
}
