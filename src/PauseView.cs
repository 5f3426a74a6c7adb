using System.Collections.Generic;

/// <summary>
/// The pause screen, opened over an activity by GO_TO_PAUSE: the game stands still while it is
/// open and goes on when it closes.
/// </summary>
public class PauseView : View
{
	public override void OnViewLoaded(Dictionary<string, object> parameters)
	{
		base.OnViewLoaded(parameters);
		PauseManager.Instance.IsPaused = true;
	}

	protected override void OnViewClosed()
	{
		base.OnViewClosed();
		PauseManager.Instance.IsPaused = false;
	}
}
