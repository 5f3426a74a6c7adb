/*
 * Checks the state-machine pieces: state-id enums convert to and from their names, a Context
 * follows states as each reports done and stops on a null next id, and a Timer counts only
 * unpaused time and fires once.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StateMachineTests
{
	/// <summary>A state that logs its calls and is done after a given number of updates.</summary>
	public class StepState : State
	{
		public List<string> m_Log;
		public string m_Next;
		public int m_UpdatesToDone;

		public override void OnBegin() { base.OnBegin(); m_Log.Add("begin " + StateId); }
		public override void OnEnd() { base.OnEnd(); m_Log.Add("end " + StateId); }
		/// <summary>
		/// Done once the counter reaches zero, so 2 means done on the second update.
		/// </summary>
		public override void UpdateState() { m_IsDone = --m_UpdatesToDone <= 0; }
		public override string GetNextStateId() { return m_Next; }
	}

	[Fact]
	public void EveryListedStateIdMapsToItsNameAndBack()
	{
		foreach (System.Type type in new[] { typeof(eArcheryStateId), typeof(eGameFlowStateId), typeof(eJumpStateId), typeof(eSkiStateId), typeof(eHurdleStateId), typeof(eMivilinHurdleStateId) })
		{
			// The implicit string conversion is found by reflection because each id type has its
			// own.
			MethodInfo fromString = type.GetMethod("op_Implicit", new[] { typeof(string) });
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				TypeSafeEnum id = (TypeSafeEnum)field.GetValue(null);
				Assert.Equal(field.Name, (string)id);
				// Converting a name returns the very same static instance, not an equal copy.
				Assert.Same(id, fromString.Invoke(null, new object[] { field.Name }));
			}
			// An unknown name converts to null.
			Assert.Null(fromString.Invoke(null, new object[] { "NO_SUCH_STATE" }));
		}
		eArcheryStateId intro = "INTRO_STATE";
		Assert.Same(eArcheryStateId.INTRO_STATE, intro);
	}

	[Fact]
	public void ContextFollowsDoneStatesAndEndsOnNull()
	{
		Host.Reset();
		List<string> log = new List<string>();
		GameObject root = Host.Make("context");
		Context context = root.AddComponent<Context>();
		StepState a = Host.Make<StepState>("a", root.transform, Vector3.zero);
		StepState b = Host.Make<StepState>("b", root.transform, Vector3.zero);
		a.StateId = "A"; a.m_Log = log; a.m_Next = "B"; a.m_UpdatesToDone = 2;
		b.StateId = "B"; b.m_Log = log; b.m_Next = null; b.m_UpdatesToDone = 1;
		// The root is activated before the first state is set.
		root.SetActive(true);
		context.SetCurrentState("A");
		Host.Run(1f);
		// A ends before B begins, and B ends because its next id is null.
		Assert.Equal(new[] { "begin A", "end A", "begin B", "end B" }, log);
		Assert.Null(context.CurrentState);
	}

	[Fact]
	public void TimerFiresOnceAfterItsTimeAndNotWhilePaused()
	{
		Host.Reset();
		int fired = 0;
		Timer timer = new Timer(1f);
		timer.IsHandlingPauseManager = true;
		timer.m_OnDone = delegate() { fired++; };
		timer.Start();
		// Eight paused updates of 0.25 would total 2, twice the timer's 1, yet nothing fires.
		Time.deltaTime = 0.25f;
		PauseManager.Instance.IsPaused = true;
		for (int i = 0; i < 8; i++) { timer.Update(); }
		Assert.Equal(0, fired);
		PauseManager.Instance.IsPaused = false;
		// Three unpaused updates give 0.75, still under 1.
		for (int i = 0; i < 3; i++) { timer.Update(); }
		Assert.Equal(0, fired);
		// Later updates cross 1; it fires exactly once though time keeps passing.
		for (int i = 0; i < 8; i++) { timer.Update(); }
		Assert.Equal(1, fired);
		Assert.True(timer.IsDone);
	}
}
