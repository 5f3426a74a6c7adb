using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The PACKS job: the main menu with the six activity packs in their scroll list, each showing its title, its statue,
/// its lock or trophies and its rank from the save and the store. The player presses a pack beside the selected one
/// (the list scrolls to it), then presses it again now that it is selected; it prints what each pack shows and the
/// actions sent.
/// </summary>
public static class PacksScene
{
	/// <summary>
	/// The distance between two packs of the list; the camera shows one world unit a pixel.
	/// </summary>
	public const float SPACING = 400f;

	/// <summary>
	/// A screen the game's files do not hold, which prints the parameters it opens with.
	/// </summary>
	public class ParameterView : View
	{
		public override void OnViewLoaded(Dictionary<string, object> parameters)
		{
			base.OnViewLoaded(parameters);
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, object> pair in parameters ?? new Dictionary<string, object>())
			{
				pairs.Add(pair.Key + "=" + pair.Value);
			}
			Debug.Log("view: " + name + " " + string.Join(" ", pairs));
		}
	}

	public static void Run(string[] args)
	{
		ScrollItemController menu = Open(GameScene.SAVE_PATH);
		foreach (LockablePack pack in menu.GetComponentsInChildren<LockablePack>())
		{
			Debug.Log(Describe(pack));
		}
		Press(menu, GameEnums.eActivity.BASKETBALL);
		Host.RunUntil(() => menu.GetSelectedComponent().m_ItemId == "BASKETBALL", 2f);
		Debug.Log("selected: " + menu.GetSelectedComponent().m_ItemId);
		Press(menu, GameEnums.eActivity.BASKETBALL);
		Host.Run(1f);
	}

	/// <summary>
	/// A fresh world with the save at savePath, the main menu loaded through the flow; its scroll list.
	/// </summary>
	public static ScrollItemController Open(string savePath)
	{
		GameScene.StartWorld(savePath);
		Camera.main.orthographicSize = Screen.height / 2f;
		ScrollItemController menu = null;
		FlowManager.Instance.RegisterView("MAIN_MENU", () =>
		{
			menu = Build();
			menu.transform.parent.gameObject.SetActive(true);
			return menu.transform.parent.gameObject;
		});
		FlowManager.Instance.RegisterView("HOW_TO_PLAY", () => new GameObject("HOW_TO_PLAY").AddComponent<ParameterView>().gameObject);
		FlowManager.Instance.TriggerAction("GO_TO_MAIN_MENU");
		Host.Step();
		return menu;
	}

	/// <summary>
	/// The main menu view (inactive) holding the scroll list of the packs, ARCHERY selected at the centre.
	/// </summary>
	public static ScrollItemController Build()
	{
		GameObject root = Host.Make("MAIN_MENU");
		root.AddComponent<View>();
		ScrollItemController scroller = Host.Make<ScrollItemController>("Packs", root.transform, Vector3.zero);
		scroller.m_Content = Host.Make("Content", scroller.transform).transform;
		foreach (GameEnums.eActivity activity in Enum.GetValues(typeof(GameEnums.eActivity)))
		{
			LockablePack pack = Pack(activity, scroller.m_Content, SPACING * scroller.m_Content.childCount);
			if (scroller.m_SelectedItem == null)
			{
				scroller.m_SelectedItem = pack.GetComponent<ScrollDataItem>();
			}
		}
		return scroller;
	}

	private static LockablePack Pack(GameEnums.eActivity activity, Transform content, float x)
	{
		LockablePack pack = Host.Make<LockablePack>(activity.ToString(), content, new Vector3(x, 0f, 0f));
		pack.gameObject.AddComponent<ScrollDataItem>().m_ItemId = activity.ToString();
		Transform t = pack.transform;
		pack.m_Activity = activity;
		pack.m_Title = GameScene.Text("Title", t, new Vector3(0f, 250f, 0f)).gameObject.AddComponent<LocalizedText>();
		pack.m_RockStatue = Sprite("RockStatue", t);
		pack.m_ColoredStatue = Sprite("ColoredStatue", t);
		pack.m_MetalStatue = Drawn("MetalStatue", t);
		pack.m_CutoutStatue = Drawn("CutoutStatue", t);
		pack.m_Statue = Sprite("Statue", t, activity + "_STATUE");
		pack.m_Silhouette = Sprite("Silhouette", t, activity + "_STATUE");
		pack.m_TrophyHolder = Sprite("TrophyHolder", t);
		pack.m_BronzeTrophy = Trophy("Bronze", pack.m_TrophyHolder.transform, GameEnums.eTrophy.BRONZE);
		pack.m_SilverTrophy = Trophy("Silver", pack.m_TrophyHolder.transform, GameEnums.eTrophy.SILVER);
		pack.m_GoldTrophy = Trophy("Gold", pack.m_TrophyHolder.transform, GameEnums.eTrophy.GOLD);
		pack.m_MovieButton = Sprite("MovieButton", t);
		pack.m_MovieButtonIcon = Sprite("Icon", pack.m_MovieButton.transform, "movie", "Lock");
		pack.m_Glow = Sprite("Glow", t);
		pack.m_Glow.gameObject.AddComponent<Renderer>().material = new Material();
		pack.m_GlowColorAnimation = pack.m_Glow.gameObject.AddComponent<ColorAnimation>();
		pack.m_LeaderboardIcon = Host.Make<LeaderboardIcon>("LeaderboardIcon", t, Vector3.zero);
		pack.m_LeaderboardIcon.m_PositionContainer = Host.Make("Position", pack.m_LeaderboardIcon.transform);
		pack.m_LeaderboardIcon.m_PositionText = GameScene.Text("Text", pack.m_LeaderboardIcon.m_PositionContainer.transform, Vector3.zero);
		pack.m_LeaderboardIcon.gameObject.SetActive(false);
		pack.m_BronzeRampTexture = new Texture2D { name = "BronzeRamp" };
		pack.m_SilverRampTexture = new Texture2D { name = "SilverRamp" };
		pack.m_GoldRampTexture = new Texture2D { name = "GoldRamp" };
		pack.m_PackButton = Host.Make<UIButton>("PackButton", t, Vector3.zero);
		pack.m_PackButton.gameObject.AddComponent<BoxCollider>().size = new Vector3(300f, 500f, 1f);
		pack.m_PackButton.RegisterObserver(pack);
		return pack;
	}

	private static BudgeSprite Sprite(string name, Transform parent, params string[] frames)
	{
		BudgeSprite sprite = Host.Make<BudgeSprite>(name, parent, Vector3.zero);
		sprite.m_SpriteNames.AddRange(frames);
		return sprite;
	}

	private static GameObject Drawn(string name, Transform parent)
	{
		GameObject go = Host.Make(name, parent);
		go.AddComponent<Renderer>().material = new Material();
		go.SetActive(false);
		return go;
	}

	private static TrophyIcon Trophy(string name, Transform holder, GameEnums.eTrophy trophy)
	{
		TrophyIcon icon = GameScene.TrophyIcon(name, holder);
		icon.Trophy = trophy;
		icon.gameObject.SetActive(false);
		return icon;
	}

	/// <summary>
	/// The player taps the pack's button where it is on the screen.
	/// </summary>
	public static void Press(ScrollItemController menu, GameEnums.eActivity activity)
	{
		Debug.Log("press: " + activity);
		LockablePack pack = Array.Find(menu.GetComponentsInChildren<LockablePack>(), p => p.m_Activity == activity);
		Vector2 position = new Vector2(Screen.width / 2f + pack.m_PackButton.transform.position.x, Screen.height / 2f);
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
		{
			Input.SetTouches(new Touch { fingerId = 1, position = position, phase = phase });
			Host.Step();
		}
		Input.SetTouches();
	}

	/// <summary>
	/// What the pack shows: title, statue, the movie button's icon, the trophies and the rank.
	/// </summary>
	public static string Describe(LockablePack pack)
	{
		string statue = pack.m_RockStatue.gameObject.activeSelf ? "rock" : pack.m_ColoredStatue.gameObject.activeSelf ? "coloured" : pack.m_MetalStatue.activeSelf ? "metal" : "none";
		string movie = pack.m_MovieButton.gameObject.activeSelf ? pack.m_MovieButtonIcon.m_SpriteNames[pack.m_MovieButtonIcon.SpriteId] : "-";
		List<string> trophies = new List<string>();
		foreach (TrophyIcon trophy in new[] { pack.m_BronzeTrophy, pack.m_SilverTrophy, pack.m_GoldTrophy })
		{
			if (trophy.gameObject.activeInHierarchy)
			{
				trophies.Add(trophy.name);
			}
		}
		string rank = pack.m_LeaderboardIcon.gameObject.activeSelf ? pack.m_LeaderboardIcon.m_PositionText.text : "-";
		return "pack: " + pack.m_Activity + " title=" + pack.m_Title.GetComponent<TextMesh>().text + " statue=" + statue
			+ " movieButton=" + movie + " trophies=" + (trophies.Count > 0 ? string.Join(",", trophies) : "-") + " rank=" + rank;
	}
}
