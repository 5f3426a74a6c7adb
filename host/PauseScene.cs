using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The PAUSE job: `pause [BUTTON]` plays JUMP; two seconds into the game the player presses the HUD's pause button,
/// the pause screen stays open three seconds and closes; then the player turns the debug controls on and presses the
/// debug bar's BUTTON: `trophy` (the default), `no_trophy`, `leaderboard` or `gameover`, each ending the game with the
/// result it forces.
/// </summary>
public static class PauseScene
{
	/// <summary>
	/// The debug bar's buttons by the names the job takes.
	/// </summary>
	public static readonly Dictionary<string, int> DEBUG_BUTTONS = new Dictionary<string, int>
	{
		{ "trophy", UIDebugBar.TROPHY_BUTTON_ID },
		{ "no_trophy", UIDebugBar.NO_TROPHY_BUTTON_ID },
		{ "leaderboard", UIDebugBar.LEADERBOARD_BUTTON_ID },
		{ "gameover", UIDebugBar.GAMEOVER_BUTTON_ID },
	};

	public static void Run(string[] args)
	{
		string button = args.Length > 0 ? args[0] : "trophy";
		if (!DEBUG_BUTTONS.ContainsKey(button))
		{
			Debug.Log("unknown debug button " + button + "; one of: " + string.Join(", ", DEBUG_BUTTONS.Keys));
			return;
		}
		GameScene.StartWorld(GameScene.SAVE_PATH);
		JumpContext jump = JumpScene.Open();
		Pause(jump, 3f);
		PressDebugButton(jump, DEBUG_BUTTONS[button]);
	}

	/// <summary>
	/// Two seconds after the game clock starts, taps the pause button, keeps the pause screen open that many seconds,
	/// closes it and plays one second more. Prints and returns the clock's time left once paused, at the end of the
	/// pause and a second after it.
	/// </summary>
	public static float[] Pause(JumpContext jump, float seconds)
	{
		GameObject pauseButton = jump.GetComponentInParent<ActivityView>().m_PauseButton;
		Host.RunUntil(() => jump.m_GameTimer.IsStarted, 20f);
		Host.Run(2f);
		GameScene.Tap(pauseButton.transform);
		float[] clock = new float[3];
		clock[0] = Clock(jump, "paused", pauseButton);
		Host.Run(seconds);
		clock[1] = Clock(jump, seconds + " s later", pauseButton);
		FlowManager.Instance.TriggerAction("CLOSE");
		Host.Run(1f);
		clock[2] = Clock(jump, "1 s after CLOSE", pauseButton);
		return clock;
	}

	private static float Clock(JumpContext jump, string when, GameObject pauseButton)
	{
		Debug.Log(string.Format(CultureInfo.InvariantCulture, "{0}: clock {1:0.00} s left, game paused {2}, pause button shown {3}",
			when, jump.m_GameTimer.TimeLeft, PauseManager.Instance.IsPaused, pauseButton.activeInHierarchy));
		return jump.m_GameTimer.TimeLeft;
	}

	/// <summary>
	/// Taps the debug toggle, then the debug bar's button of that id, and runs until the result screen.
	/// </summary>
	public static void PressDebugButton(JumpContext jump, int id)
	{
		ActivityView view = jump.GetComponentInParent<ActivityView>();
		GameObject controls = view.GetComponentInChildren<GameFlowPlayState>().m_GameFlowControls;
		GameScene.Tap(view.transform.Find("UI/DebugButton"));
		Debug.Log("debug on " + ToggleDebugButton.m_IsDebugOn + ", debug controls shown " + controls.activeSelf);
		GameScene.Tap(controls.transform.Find("DebugBar" + id));
		Host.RunUntil(() => GameScene.s_Result != null, 5f);
	}
}
