using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves between the game's views by action: its flow table says, for each action, which view
/// loads (replacing every view), opens on top, replaces the top one, or which closes. The view
/// below one that opens loses focus, and gains it back with "FROM" naming the view that closed.
/// </summary>
public class FlowManager : MonoBehaviour
{
	private const string INSTANCE_OBJECT_NAME = "FlowManager";

	/// <summary>
	/// What an action does to the stack of views.
	/// </summary>
	private enum eFlowOperation
	{
		LOAD,		// closes every view, then opens the view
		OPEN,		// opens the view on top of the current one
		UNSTACK,	// closes the top view, then opens the view in its place
		CLOSE		// closes the top view; the one below gains focus
	}

	/// <summary>
	/// One line of the flow table: the view an action leads to and how.
	/// </summary>
	private class FlowStep
	{
		public string m_ViewName;
		public eFlowOperation m_Operation;

		public FlowStep(string viewName, eFlowOperation operation)
		{
			m_ViewName = viewName;
			m_Operation = operation;
		}
	}

	/// <summary>
	/// The flow table: action to view and operation. The view names are those the host registers
	/// its views under, and the value of "FROM" when they close.
	/// </summary>
	private static readonly Dictionary<string, FlowStep> FLOW_TABLE = new Dictionary<string, FlowStep>()
	{
		{ "GO_TO_INTRO",				new FlowStep("INTRO",			eFlowOperation.LOAD) },
		{ "GO_TO_MAIN_MENU",			new FlowStep("MAIN_MENU",		eFlowOperation.LOAD) },
		{ "GO_TO_ARCHERY_GAME",			new FlowStep("ARCHERY_GAME",	eFlowOperation.LOAD) },
		{ "GO_TO_BASKETBALL_GAME",		new FlowStep("BASKETBALL_GAME",	eFlowOperation.LOAD) },
		{ "GO_TO_HURDLE_GAME",			new FlowStep("HURDLE_GAME",		eFlowOperation.LOAD) },
		{ "GO_TO_JUMP_GAME",			new FlowStep("JUMP_GAME",		eFlowOperation.LOAD) },
		{ "GO_TO_SKI_GAME",				new FlowStep("SKI_GAME",		eFlowOperation.LOAD) },
		{ "GO_TO_SPRINT_GAME",			new FlowStep("SPRINT_GAME",		eFlowOperation.LOAD) },
		{ "GO_TO_ACTIVITY_MENU",		new FlowStep("ACTIVITY_MENU",	eFlowOperation.OPEN) },
		{ "GO_TO_GAME_RESULT",			new FlowStep("GAME_RESULT",		eFlowOperation.OPEN) },
		{ "GO_TO_PAUSE",				new FlowStep("PAUSE",			eFlowOperation.OPEN) },
		{ "GO_TO_HOW_TO_PLAY",			new FlowStep("HOW_TO_PLAY",		eFlowOperation.OPEN) },
		{ "GO_TO_HOW_TO_PLAY_UNSTACK",	new FlowStep("HOW_TO_PLAY",		eFlowOperation.UNSTACK) },
		{ "GO_TO_LEADERBOARD",			new FlowStep("LEADERBOARD",		eFlowOperation.OPEN) },
		{ "CLOSE",						new FlowStep(null,				eFlowOperation.CLOSE) }
	};

	private static FlowManager m_Instance = null;

	private Dictionary<string, Func<GameObject>> m_ViewFactories = new Dictionary<string, Func<GameObject>>();
	private List<View> m_Views = new List<View>();
	private List<string> m_ViewNames = new List<string>();
	private int m_ChangeCount;

	/// <summary>
	/// Lazily creates a host object when none exists.
	/// </summary>
	public static FlowManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject singletonHost = new GameObject(INSTANCE_OBJECT_NAME);
				m_Instance = singletonHost.AddComponent<FlowManager>();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// True while a view changes: during an action, and while the top view is still opening.
	/// </summary>
	public bool IsBusy
	{
		get
		{
			return m_ChangeCount > 0 || (m_Views.Count > 0 && m_Views[m_Views.Count - 1].m_StateId == View.eStateId.OPENING);
		}
	}

	private void Awake()
	{
		if (m_Instance == null)
		{
			m_Instance = this;
		}
	}

	private void OnDestroy()
	{
		if (m_Instance == this)
		{
			m_Instance = null;
		}
	}

	/// <summary>
	/// The host's part: how to build the view of a name (a game object holding a View).
	/// </summary>
	public void RegisterView(string viewName, Func<GameObject> createView)
	{
		m_ViewFactories[viewName] = createView;
	}

	/// <summary>
	/// Triggers an action without parameters.
	/// </summary>
	public void TriggerAction(string action)
	{
		TriggerAction(action, null, null);
	}

	/// <summary>
	/// Triggers an action: the top view may handle it, otherwise the flow table does. The parameters
	/// go to the view that loads, or to the view that gains focus on a close; onCompleted is called
	/// once the views have changed.
	/// </summary>
	public void TriggerAction(string action, Dictionary<string, object> parameters, Action onCompleted)
	{
		Debug.Log("action: " + action);
		View topView = m_Views.Count > 0 ? m_Views[m_Views.Count - 1] : null;
		if (topView != null && topView.OnTriggerAction(action, parameters))
		{
			return;
		}

		// An action the table does not hold (such as the empty action of an unknown button) changes
		// nothing.
		FlowStep step;
		if (!FLOW_TABLE.TryGetValue(action, out step))
		{
			return;
		}

		m_ChangeCount++;
		switch (step.m_Operation)
		{
			case eFlowOperation.LOAD:
				while (m_Views.Count > 0)
				{
					CloseTopView();
				}
				OpenView(step.m_ViewName, parameters);
				break;

			case eFlowOperation.OPEN:
				if (topView != null)
				{
					topView.LoseFocus();
				}
				OpenView(step.m_ViewName, parameters);
				break;

			case eFlowOperation.UNSTACK:
				CloseTopView();
				OpenView(step.m_ViewName, parameters);
				break;

			case eFlowOperation.CLOSE:
				string closedViewName = CloseTopView();
				if (m_Views.Count > 0)
				{
					m_Views[m_Views.Count - 1].GainFocus(closedViewName, parameters);
				}
				break;
		}
		m_ChangeCount--;

		if (onCompleted != null)
		{
			onCompleted();
		}
	}

	private void OpenView(string viewName, Dictionary<string, object> parameters)
	{
		View view = m_ViewFactories[viewName]().GetComponent<View>();
		m_Views.Add(view);
		m_ViewNames.Add(viewName);
		view.Open(parameters);
	}

	private string CloseTopView()
	{
		int top = m_Views.Count - 1;
		View view = m_Views[top];
		string viewName = m_ViewNames[top];
		m_Views.RemoveAt(top);
		m_ViewNames.RemoveAt(top);
		view.Close();
		return viewName;
	}
}
