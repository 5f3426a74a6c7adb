using System;
using UnityEngine;

/// <summary>
/// Dresses a character puppet: the puppet holds each character's outfit parts under nodes named
/// after the character (e.g. "HEFTY"); only the nodes of the character played are shown.
/// </summary>
public class MivilinDressUp
{
	private static MivilinDressUp m_Instance = null;

	public static MivilinDressUp Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new MivilinDressUp();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// Shows the outfit nodes of the character under the puppet and hides every other
	/// character's.
	/// </summary>
	public void DressUp(GameObject puppet, GameEnums.eCharacter character)
	{
		foreach (Transform child in puppet.transform)
		{
			if (Enum.IsDefined(typeof(GameEnums.eCharacter), child.name))
			{
				child.gameObject.SetActive(child.name == character.ToString());
			}
			else
			{
				DressUp(child.gameObject, character);
			}
		}
	}
}
