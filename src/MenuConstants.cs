/// <summary>
/// Ids of the menu buttons.
/// </summary>
public static class MenuConstants
{
	/// <summary>
	/// The button ids of the activity menu.
	/// </summary>
	public enum eMenuButtonID
	{
		HOW_TO_PLAY = 1,
		LEADERBOARD = 2
	}
}
