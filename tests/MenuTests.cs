/*
 * Checks an activity's character menu: picking ASTRO_MIVILIN leaves the Mivilin panel closed,
 * while picking PAPA_MIVILIN, tapping Select and closing starts play with it.
 */
using System.IO;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SelectingUnlockedCharacterStartsPlayWithIt()
	{
		// The temp file serves as the save and is deleted at the end.
		string save = Path.GetTempFileName();
		GameScene scene = MenuScene.Open(GameEnums.eActivity.ARCHERY, ArcheryScene.Build, save);

		MenuScene.Pick(GameEnums.eCharacter.ASTRO_MIVILIN);
		Assert.False((bool)Host.Get(MenuScene.s_Menu, "m_IsMivilinPanelOpened"));

		MenuScene.Pick(GameEnums.eCharacter.PAPA_MIVILIN);
		GameScene.Tap(MenuScene.s_Menu.transform.Find("Panel/Select"));
		FlowManager.Instance.TriggerAction("CLOSE");
		// Waits, with a limit of 2f, for the flow to reach its play state.
		Assert.True(Host.RunUntil(() => scene.m_Flow.CurrentState is GameFlowPlayState, 2f));
		Assert.Equal(GameEnums.eCharacter.PAPA_MIVILIN, ActivityManager.Instance.CurrentCharacter);
		File.Delete(save);
	}
}
