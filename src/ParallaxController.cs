using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves background layers, each by its own share of a movement, for depth.
/// </summary>
public class ParallaxController : MonoBehaviour
{
	/// <summary>
	/// The layers moved.
	/// </summary>
	public List<Transform> m_Layers = new List<Transform>();

	/// <summary>
	/// The share of a movement each layer takes, by index; nearer layers take more.
	/// </summary>
	public List<float> m_LayerRatios = new List<float>();

	/// <summary>
	/// Moves every layer by its share of a movement.
	/// </summary>
	public void MoveBy(Vector3 delta)
	{
		for (int i = 0; i < m_Layers.Count; i++)
		{
			m_Layers[i].position += delta * m_LayerRatios[i];
		}
	}
}
