using UnityEngine;

/// <summary>
/// The debug bar of an activity: the ids of its buttons, which end the activity with a forced result.
/// </summary>
public class UIDebugBar : MonoBehaviour
{
	public const int NO_TROPHY_BUTTON_ID = 200;
	public const int TROPHY_BUTTON_ID = 201;
	public const int LEADERBOARD_BUTTON_ID = 202;
	public const int GAMEOVER_BUTTON_ID = 203;
}
