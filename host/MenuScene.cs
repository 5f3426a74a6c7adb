using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The character menu as its scene holds it: the grid the portraits are copied into from the portrait prefab, the
/// panel of the picked character with its select button, the title, and the how-to-play and leaderboard buttons;
/// registered as the ACTIVITY_MENU view, which the game flow opens while no character is selected. One world unit is
/// one screen pixel, as in the activity scenes.
/// Job: `menu`: ARCHERY starts with no character selected, on the save every job shares; the menu reveals the Mivilin
/// unlocked last, if any. The player taps ASTRO_MIVILIN's portrait (locked until archery's gold), then the revealed
/// Mivilin's or else PAPA_MIVILIN's, tries the how-to-play and leaderboard buttons, selects, closes the how-to-play
/// screen that follows, and play starts with that character, up to the bow waiting for its first arrow.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// The menu opened last.
	/// </summary>
	public static ActivityMenuView s_Menu;

	private static readonly string[] SOUNDS = { ActivityMenuView.PANEL_OPEN_SFX, ActivityMenuView.UNLOCKED_MIVILIN_SFX, ActivityMenuView.LOCKED_MIVILIN_SFX };

	public static void Run(string[] args)
	{
		GameScene scene = Open(GameEnums.eActivity.ARCHERY, ArcheryScene.Build, GameScene.SAVE_PATH);
		GameEnums.eCharacter revealed = SaveManager.Instance.LastMivilinUnlocked;
		Debug.Log("menu: " + Portraits().Count + " portraits, revealed " + (revealed != GameEnums.eCharacter.GENERIC_MIVILIN ? revealed.ToString() : "none"));
		Pick(GameEnums.eCharacter.ASTRO_MIVILIN);
		Pick(revealed != GameEnums.eCharacter.GENERIC_MIVILIN ? revealed : GameEnums.eCharacter.PAPA_MIVILIN);
		foreach (string button in new[] { "HowToPlay", "Leaderboard" })
		{
			GameScene.Tap(s_Menu.transform.Find(button));
			FlowManager.Instance.TriggerAction("CLOSE");
		}
		GameScene.Tap(s_Menu.transform.Find("Panel/Select"));
		FlowManager.Instance.TriggerAction("CLOSE");
		Host.RunUntil(() => scene.m_Activity.CurrentState is ArcheryAimingState, 10f);
		Debug.Log("character: " + ActivityManager.Instance.CurrentCharacter + ", selected " + ActivityManager.Instance.IsCharacterSelected);
	}

	/// <summary>
	/// A fresh world with the save at savePath and the menu registered; the activity's view opens with no character
	/// selected, and runs until its game flow has opened the menu. Returns the activity's scene.
	/// </summary>
	public static GameScene Open(GameEnums.eActivity activity, Func<GameScene> build, string savePath)
	{
		GameScene.StartWorld(savePath);
		Camera.main.orthographicSize = Screen.height / 2f;
		s_Menu = null;
		Register();
		GameScene scene = null;
		GameScene.Open(activity, () => scene = build(), null);
		Host.RunUntil(() => s_Menu != null && s_Menu.m_StateId == View.eStateId.OPENED, 5f);
		return scene;
	}

	/// <summary>
	/// The open menu's portraits by character.
	/// </summary>
	public static Dictionary<GameEnums.eCharacter, MivilinPortrait> Portraits()
	{
		return (Dictionary<GameEnums.eCharacter, MivilinPortrait>)Host.Get(s_Menu, "m_MivilinPortraits");
	}

	/// <summary>
	/// Taps the character's portrait, lets the grid and panel move, and prints the sounds and whether the panel is open.
	/// </summary>
	public static void Pick(GameEnums.eCharacter character)
	{
		GameScene.Tap(Portraits()[character].transform);
		List<string> playing = new List<string>();
		foreach (AudioSource source in AudioManager.Instance.GetComponents<AudioSource>())
		{
			if (source.isPlaying)
			{
				playing.Add(source.clip.name);
			}
		}
		Debug.Log("tap: " + character + ", sounds " + string.Join(" ", playing) + ", panel open " + Host.Get(s_Menu, "m_IsMivilinPanelOpened"));
		Host.Run(0.6f);
	}

	/// <summary>
	/// Registers the menu's view, its portrait prefab and its sounds.
	/// </summary>
	public static void Register()
	{
		GameObject portrait = Host.Make("MivilinPortrait", GameScene.Prefabs());
		portrait.AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 1f);
		portrait.AddComponent<UIButton>().RegisterObserver(portrait.AddComponent<MivilinPortrait>());
		GameScene.Clips(portrait, GameScene.Clip("Open", 0.5f, "OnOpenSequenceEnded"));
		foreach (string sound in SOUNDS)
		{
			Resources.Register(sound, new AudioClip { name = sound, length = 0.5f });
		}
		FlowManager.Instance.RegisterView("ACTIVITY_MENU", () => Build(portrait));
	}

	private static GameObject Build(GameObject portraitPrefab)
	{
		GameObject root = Host.Make("ACTIVITY_MENU");
		ActivityMenuView menu = root.AddComponent<ActivityMenuView>();
		menu.m_GridSpacing = Host.Make("GridSpacing", root.transform);
		menu.m_GridSpacing.transform.localScale = new Vector3(120f, 120f, 1f);
		menu.m_TitleStatues = Host.Make<BudgeSprite>("Title", root.transform, new Vector3(0f, 320f, 0f));
		menu.m_TitleStatues.m_SpriteNames.AddRange(ActivityMenuView.STATUES_SPRITE_ID.Values);
		SelectMivilin panel = Host.Make<SelectMivilin>("Panel", root.transform, Vector3.zero);
		panel.RegisterObserver(menu);
		Button("Select", panel.transform, new Vector3(0f, -200f, 0f), 0).RegisterObserver(panel);
		Button("HowToPlay", root.transform, new Vector3(-440f, 320f, 0f), (int)MenuConstants.eMenuButtonID.HOW_TO_PLAY).RegisterObserver(menu);
		Button("Leaderboard", root.transform, new Vector3(440f, 320f, 0f), (int)MenuConstants.eMenuButtonID.LEADERBOARD).RegisterObserver(menu);
		Host.Set(menu, "m_GridParent", Host.Make("Grid", root.transform));
		Host.Set(menu, "m_MivilinPanel", panel);
		Host.Set(menu, "m_GridStartPosition", Place("GridStart", root, 0f));
		Host.Set(menu, "m_GridSelectedPosition", Place("GridSelected", root, -220f));
		Host.Set(menu, "m_PanelStartPosition", Place("PanelStart", root, 800f));
		Host.Set(menu, "m_PanelSelectedPosition", Place("PanelSelected", root, 300f));
		Host.Set(menu, "m_MivilinPortraitPrefab", portraitPrefab);
		Host.Set(menu, "m_MivilinAppearSFX", new AudioClip { name = "MivilinAppear", length = 0.5f });
		root.SetActive(true);
		s_Menu = menu;
		return root;
	}

	private static UIButton Button(string name, Transform parent, Vector3 localPosition, int id)
	{
		BoxCollider collider = Host.Make<BoxCollider>(name, parent, localPosition);
		collider.size = new Vector3(100f, 100f, 1f);
		UIButton button = collider.gameObject.AddComponent<UIButton>();
		button.m_UIButtonID = id;
		return button;
	}

	private static Transform Place(string name, GameObject root, float x)
	{
		Transform place = Host.Make(name, root.transform).transform;
		place.localPosition = new Vector3(x, 0f, 0f);
		return place;
	}
}
