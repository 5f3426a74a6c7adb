// Stand-in for the device's native movie player. It has no movie to show, so it plays nothing: a movie it is asked to
// play ends at the next frame, or sooner when the host presses its skip button; either way the player then sends the
// BACK_ACTION_TRIGGER action of the options it was given, as the device's player does when its movie ends or is skipped.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The device's movie player, shown over the game.
/// </summary>
public class NativeMoviePlayer : MonoBehaviour
{
	/// <summary>
	/// How the movie is fitted to the screen.
	/// </summary>
	public enum eScaleType
	{
		FIT_BEST
	}

	private static NativeMoviePlayer s_Playing;

	private string m_BackAction;

	/// <summary>
	/// Starts the movie; the options name the action to send when it ends (BACK_ACTION_TRIGGER).
	/// </summary>
	public static void Play(string movieName, Dictionary<string, object> options)
	{
		Debug.Log("movie: " + movieName + " started");
		s_Playing = new GameObject("NativeMoviePlayer").AddComponent<NativeMoviePlayer>();
		s_Playing.m_BackAction = (string)options["BACK_ACTION_TRIGGER"];
	}

	/// <summary>
	/// The host's part: the player presses the skip button of the movie playing.
	/// </summary>
	public static void Skip()
	{
		Debug.Log("movie: skipped");
		s_Playing.Stop();
	}

	private void Update()
	{
		if (s_Playing == this)
		{
			Debug.Log("movie: ended");
			Stop();
		}
	}

	private void Stop()
	{
		s_Playing = null;
		Destroy(gameObject);
		FlowManager.Instance.TriggerAction(m_BackAction);
	}
}
