/// <summary>
/// Whether the game is paused; timers that handle the pause manager stand still meanwhile.
/// </summary>
public class PauseManager
{
	private static PauseManager s_Instance;

	public static PauseManager Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new PauseManager();
			}
			return s_Instance;
		}
	}

	public bool IsPaused;
}
