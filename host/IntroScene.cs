using UnityEngine;

/// <summary>
/// The INTRO job: the intro view starts its movie on the device's movie player, the player presses skip, and the
/// movie player sends the view's action back to the main menu.
/// </summary>
public static class IntroScene
{
	public static void Run(string[] args)
	{
		GameScene.StartWorld(GameScene.SAVE_PATH);
		FlowManager.Instance.RegisterView("INTRO", () => new GameObject("INTRO").AddComponent<IntroView>().gameObject);
		FlowManager.Instance.TriggerAction("GO_TO_INTRO");
		NativeMoviePlayer.Skip();
		Host.Step();
	}
}
