using UnityEngine;

/// <summary>
/// Applies its colour, which animations and scripts change, to its object's material every frame.
/// </summary>
public class ColorAnimation : MonoBehaviour
{
	/// <summary>
	/// The colour given to the material.
	/// </summary>
	public Color m_Color = Color.white;

	private void LateUpdate()
	{
		renderer.material.color = m_Color;
	}
}
