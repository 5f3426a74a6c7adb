using UnityEngine;

/// <summary>
/// The HUD of an activity: the id of its pause button.
/// </summary>
public class UIActivityHUD : MonoBehaviour
{
	public const int PAUSE_BUTTON_ID = 100;
}
