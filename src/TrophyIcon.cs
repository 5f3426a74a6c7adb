/// <summary>
/// The icon of an activity's trophy: the frame named "{activity}_{trophy}" of its sprite sheet.
/// </summary>
public class TrophyIcon : BudgeSprite
{
	private GameEnums.eActivity m_Activity;
	private GameEnums.eTrophy m_Trophy;

	/// <summary>
	/// The activity whose trophy is shown.
	/// </summary>
	public GameEnums.eActivity Activity
	{
		set
		{
			m_Activity = value;
			SwitchSprite(m_Activity + "_" + m_Trophy);
		}
	}

	/// <summary>
	/// The trophy shown.
	/// </summary>
	public GameEnums.eTrophy Trophy
	{
		set
		{
			m_Trophy = value;
			SwitchSprite(m_Activity + "_" + m_Trophy);
		}
	}
}
