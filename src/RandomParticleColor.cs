using UnityEngine;

/// <summary>
/// Gives the freshly emitted particles of its particle system a random colour between two colours.
/// </summary>
public class RandomParticleColor : MonoBehaviour
{
	public Color m_FirstColor = Color.red;
	public Color m_SecondColor = Color.yellow;

	/// <summary>
	/// Colours the fresh particles with a random mix of the two colours.
	/// </summary>
	public void SetRandomColorOnFreshParticles()
	{
		particleSystem.startColor = Color.Lerp(m_FirstColor, m_SecondColor, Random.Range(0f, 1f));
	}
}
