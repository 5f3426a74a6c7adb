// Stand-in for the analytics service the game reports to: it keeps the events it is sent, in
// order, and prints each one. No data leaves the program.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The analytics service: every event is kept in Events as "name: value" and printed.
/// </summary>
public static class Telemetry
{
	/// <summary>
	/// The events sent so far, oldest first.
	/// </summary>
	public static readonly List<string> Events = new List<string>();

	private static readonly Dictionary<string, float> s_TimedEventStarts = new Dictionary<string, float>();

	public static void InGameArchery_Targets_Hit(string targetsHit) { Send("InGameArchery_Targets_Hit", targetsHit); }
	public static void InGameBasketball_Baskets(string baskets) { Send("InGameBasketball_Baskets", baskets); }
	public static void InGameLeaderboard_Click(string activity) { Send("InGameLeaderboard_Click", activity); }
	public static void InGameMivilin_Select_Total(string character) { Send("InGameMivilin_Select_Total", character); }
	public static void InGameMivilin_Select_Archery(string character) { Send("InGameMivilin_Select_Archery", character); }
	public static void InGameMivilin_Select_Basketball(string character) { Send("InGameMivilin_Select_Basketball", character); }
	public static void InGameMivilin_Select_Jump(string character) { Send("InGameMivilin_Select_Jump", character); }
	public static void InGameMivilin_Select_Ski(string character) { Send("InGameMivilin_Select_Ski", character); }
	public static void InGameMivilin_Select_Sprint(string character) { Send("InGameMivilin_Select_Sprint", character); }
	public static void InGameMivilin_Select_Trampoline(string character) { Send("InGameMivilin_Select_Trampoline", character); }
	public static void MainMenuEvent_Selected_Paid(string activity) { Send("MainMenuEvent_Selected_Paid", activity); }
	public static void MainMenuEvent_Selected_Trial(string activity) { Send("MainMenuEvent_Selected_Trial", activity); }

	/// <summary>
	/// Starts timing an event; EndTimedEvent sends it with its duration.
	/// </summary>
	public static void StartTimedEvent(string name)
	{
		s_TimedEventStarts[name] = Time.time;
		Send(name + "_Start", string.Empty);
	}

	/// <summary>
	/// Sends a timed event with its value and the seconds since it started.
	/// </summary>
	public static void EndTimedEvent(string name, string value)
	{
		float start;
		float duration = s_TimedEventStarts.TryGetValue(name, out start) ? Time.time - start : 0f;
		s_TimedEventStarts.Remove(name);
		Send(name + "_End", value + " (" + duration.ToString("0.0") + " s)");
	}

	private static void Send(string name, string value)
	{
		string line = name + ": " + value;
		Events.Add(line);
		Debug.Log("Telemetry " + line);
	}
}
