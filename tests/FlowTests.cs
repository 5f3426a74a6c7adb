/*
 * These tests drive input, UI buttons, view flow and the animated score through a running world
 * started with a temp save. NewScene also returns a Recorder, which keeps every notification it is
 * registered for, and Tap feeds a synthetic touch through the engine frame by frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FlowTests
{
	/// <summary>Keeps what its subjects notify.</summary>
	class Recorder : Observer
	{
		public List<KeyValuePair<ISubject, object>> m_Notes = new List<KeyValuePair<ISubject, object>>();
		public override void OnNotify(ISubject subject, object args) { m_Notes.Add(new KeyValuePair<ISubject, object>(subject, args)); }
	}

	/// <summary>Keeps the FROM of its last focus gain.</summary>
	class FocusView : View
	{
		public object m_From;
		/// <summary>
		/// This reads the "FROM" parameter passed with the focus gain.
		/// </summary>
		protected override void OnFocusGain() { m_From = m_Parameters["FROM"]; }
	}

	static Recorder NewScene()
	{
		GameScene.StartWorld(System.IO.Path.GetTempFileName());
		return new GameObject("Recorder").AddComponent<Recorder>();
	}

	static void Tap(Vector2 position)
	{
		// The touch begins and then ends on two 0.02 s frames with the same finger id, and
		// SetTouches() then clears input so that no touch carries over.
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
		{
			Input.SetTouches(new Touch { fingerId = 1, position = position, phase = phase });
			Engine.Step(0.02f);
		}
		Input.SetTouches();
	}

	[Fact]
	public void TapOnButtonNotifiesIsFired()
	{
		Recorder recorder = NewScene();
		GameObject go = new GameObject("Button");
		go.AddComponent<BoxCollider>();
		UIButton button = go.AddComponent<UIButton>();
		button.RegisterObserver(recorder);
		// A frame lets the new components set up before input arrives.
		Engine.Step(0.02f);

		Tap(new Vector2(Screen.width / 2f, Screen.height / 2f));

		Assert.Contains(recorder.m_Notes, n => button.IsFired(n.Key, n.Value));
	}

	[Fact]
	public void SwallowingButtonKeepsTouchFromLowerPriority()
	{
		Recorder recorder = NewScene();
		GameObject buttonGO = new GameObject("Button");
		buttonGO.AddComponent<BoxCollider>();
		buttonGO.AddComponent<UIButton>();
		GameObject areaGO = new GameObject("Area");
		BoxCollider mivilin = areaGO.AddComponent<BoxCollider>();
		mivilin.size = new Vector3(4f, 4f, 1f);
		AimingTouchableArea area = areaGO.AddComponent<AimingTouchableArea>();
		area.m_MivilinCollider = mivilin;
		area.RegisterObserver(recorder);
		Engine.Step(0.02f);

		// The tap at screen centre lands on both the button and the area; the button swallows it,
		// so the lower-priority area gets nothing.
		Tap(new Vector2(Screen.width / 2f, Screen.height / 2f));
		Assert.Empty(recorder.m_Notes);

		// Beside the button, on the Mivilin only: the area takes it.
		Tap(new Vector2(Screen.width / 2f + 100f, Screen.height / 2f));
		Assert.NotEmpty(recorder.m_Notes);
	}

	[Fact]
	public void CloseGivesViewBelowFocusWithFrom()
	{
		NewScene();
		FocusView menu = null;
		// The factory stores the menu it builds so that the test can read what its focus gains
		// received.
		FlowManager.Instance.RegisterView("MAIN_MENU", () => { menu = new GameObject("Menu").AddComponent<FocusView>(); return menu.gameObject; });
		FlowManager.Instance.RegisterView("PAUSE", () => new GameObject("Pause").AddComponent<View>().gameObject);

		FlowManager.Instance.TriggerAction("GO_TO_MAIN_MENU");
		FlowManager.Instance.TriggerAction("GO_TO_PAUSE");
		// The first focus gain had no view before it, so FROM was null.
		Assert.Null(menu.m_From);
		// CLOSE removes PAUSE and gives focus back to the menu below it, passing "PAUSE" as FROM.
		FlowManager.Instance.TriggerAction("CLOSE");

		Assert.Equal("PAUSE", menu.m_From);
	}

	[Fact]
	public void AnimatedScoreAddsItsScoreWhenItArrives()
	{
		NewScene();
		ActivityManager.Instance.CurrentScore = 10f;

		AnimatedScoreManager.Instance.PlayAnimatedScore(5f, AnimatedFont.eAnimatedFontSize.LARGE, Vector3.zero);
		// After 0.5 s the score is still in flight and not yet added; by 1.5 s it has arrived,
		// giving 10 + 5 = 15, and the queue is empty.
		Engine.Run(0.5f, 0.05f);
		Assert.Equal(10f, ActivityManager.Instance.CurrentScore);
		Engine.Run(1f, 0.05f);

		Assert.Equal(15f, ActivityManager.Instance.CurrentScore);
		Assert.True(AnimatedScoreManager.Instance.IsEmpty);
	}
}
