/// <summary>
/// The activity menu's panel for the picked character; it notifies when its select button is
/// pressed.
/// </summary>
public class SelectMivilin : Subject
{
	private GameEnums.eCharacter m_Mivilin;

	/// <summary>
	/// The character shown in the panel.
	/// </summary>
	public GameEnums.eCharacter Mivilin
	{
		get { return m_Mivilin; }
		set { m_Mivilin = value; }
	}

	/// <summary>
	/// A click of the select button notifies the panel's character.
	/// </summary>
	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);
		if (subject is UIButton && (int)args == (int)UIButton.eEventId.CLICKED)
		{
			NotifyObservers(m_Mivilin);
		}
	}
}
