using UnityEngine;

/// <summary>
/// The HURDLE scene: the sprint's race with obstacles of both types on the track (each with its hint activator), the
/// hint arrows and the swipe detector. The job plays a race from the command line and prints it.
/// </summary>
public static class HurdleScene
{
	/// <summary>
	/// Prints the hint arrows as they show.
	/// </summary>
	public class HintPrinter : MonoBehaviour
	{
		public ArrowHints m_Hints;
		private string m_Shown = "";

		private void Update()
		{
			string shown = m_Hints.m_UpArrow.activeSelf ? "up" : m_Hints.m_DownArrow.activeSelf ? "down" : "";
			if (shown != m_Shown && shown != "")
			{
				Debug.Log("hint: " + shown + " arrow");
			}
			m_Shown = shown;
		}
	}

	/// <summary>
	/// `hurdle [RATE:SECONDS ...] [boost:PATTERN] [up@METRES ...] [down@METRES ...]`; the track has obstacles at 10 m
	/// (jump), 20 m (slide), 30 m (jump); the default jumps the first, slides under the second and runs into the third.
	/// </summary>
	public static void Run(string[] args)
	{
		SprintScene.Play(GameEnums.eActivity.HURDLE, SprintScene.Player.Parse(args.Length > 0 ? args : new[] { "6:60", "boost:y", "up@8", "down@18.5" }), AddHurdles, GameScene.SAVE_PATH);
	}

	/// <summary>
	/// Puts the obstacles, hint arrows and swipe detector in the race's scene, before it is woken.
	/// </summary>
	public static void AddHurdles(SprintScene scene)
	{
		scene.m_Track.m_HurdlePrefabs.Add(Obstacle("JumpHurdle", Hurdle.eHurdleType.JUMP, new Vector3(0f, 25f, 0f), new Vector3(20f, 50f, 1f)));
		scene.m_Track.m_HurdlePrefabs.Add(Obstacle("SlideHurdle", Hurdle.eHurdleType.SLIDE, new Vector3(0f, 125f, 0f), new Vector3(20f, 150f, 1f)));
		scene.m_Track.m_MivilinHurdleContext = scene.m_Runner;

		ArrowHints hints = Host.Make("ArrowHints", scene.m_Game.m_UI.transform).AddComponent<ArrowHints>();
		hints.m_UpArrow = Arrow("UpArrow", hints.transform);
		hints.m_DownArrow = Arrow("DownArrow", hints.transform);
		scene.m_Track.m_ArrowHints = hints;
		hints.gameObject.AddComponent<HintPrinter>().m_Hints = hints;

		Host.Make("SwipeDetector", scene.m_Sprint.transform).AddComponent<HurdleSwipeDetector>().m_MivilinHurdleContext = scene.m_Runner;
	}

	private static Hurdle Obstacle(string name, Hurdle.eHurdleType type, Vector3 center, Vector3 size)
	{
		GameObject go = Host.Make(name, GameScene.Prefabs());
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		Hurdle hurdle = go.AddComponent<Hurdle>();
		hurdle.m_HurdleType = type;
		hurdle.m_HintActivator = Host.Make<HurdleHintActivator>("HintActivator", go.transform, new Vector3(-400f, 0f, 0f));
		hurdle.m_HintActivator.m_HurdleType = type;
		hurdle.m_HintActivator.gameObject.AddComponent<BoxCollider>().size = new Vector3(100f, 200f, 1f);
		return hurdle;
	}

	private static GameObject Arrow(string name, Transform parent)
	{
		GameObject arrow = Host.Make(name, parent);
		GameScene.Clips(arrow, GameScene.Clip(name, 0.5f, null, WrapMode.Loop));
		arrow.SetActive(false);
		return arrow;
	}
}
