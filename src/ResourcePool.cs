using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps copies of a prefab for reuse: a resource taken from the pool is a recycled copy, or a new
/// one when none is free; a recycled resource is hidden until taken again.
/// </summary>
public class ResourcePool : MonoBehaviour
{
	/// <summary>
	/// The prefab copied.
	/// </summary>
	public GameObject m_Prefab;

	private List<GameObject> m_FreeResources = new List<GameObject>();

	/// <summary>
	/// Takes a resource from the pool, activating it when asked.
	/// </summary>
	public Object GetResource(bool activate)
	{
		GameObject resource;
		if (m_FreeResources.Count > 0)
		{
			resource = m_FreeResources[m_FreeResources.Count - 1];
			m_FreeResources.RemoveAt(m_FreeResources.Count - 1);
		}
		else
		{
			resource = Instantiate(m_Prefab) as GameObject;
			resource.transform.parent = transform;
		}
		if (activate)
		{
			resource.SetActive(true);
		}
		return resource;
	}

	/// <summary>
	/// Gives a resource back to the pool, hiding it.
	/// </summary>
	public void RecycleResource(GameObject resource)
	{
		resource.SetActive(false);
		m_FreeResources.Add(resource);
	}
}
