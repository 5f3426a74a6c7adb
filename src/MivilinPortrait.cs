using UnityEngine;

/// <summary>
/// A character's portrait in the activity menu's grid. Its button is tapped to pick the character,
/// and its open animation shows a newly unlocked character. It notifies its character when tapped,
/// and true when the open animation ends.
/// </summary>
public class MivilinPortrait : Subject
{
	private GameEnums.eCharacter m_Mivilin;

	/// <summary>
	/// The character this portrait stands for.
	/// </summary>
	public void SetMivilin(GameEnums.eCharacter mivilin)
	{
		m_Mivilin = mivilin;
	}

	/// <summary>
	/// Plays the open animation; its end event calls OnOpenSequenceEnded.
	/// </summary>
	public void PlayOpenSequence()
	{
		animation.Play();
	}

	/// <summary>
	/// A click of the portrait's button notifies the character.
	/// </summary>
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);
		if (subject is UIButton && (int)args == (int)UIButton.eEventId.CLICKED)
		{
			NotifyObservers(m_Mivilin);
		}
	}

	private void OnOpenSequenceEnded()
	{
		NotifyObservers(true);
	}
}
