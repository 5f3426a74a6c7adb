// Stand-in for the iTween tweening plug-in, which no package registry serves: only the calls the
// game makes. A tween is a component added to its target that moves, rotates or scales it a little
// each frame over the tween's time, eased, and at the end sends "oncomplete" by name to
// "oncompletetarget" (or to the target). A new tween of the same kind on a target replaces the
// running one.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A running tween, and the calls that start one.
/// </summary>
public class iTween : MonoBehaviour
{
	/// <summary>
	/// The shape of a tween's progress over its time; easeOutExpo when none is given.
	/// </summary>
	public enum EaseType
	{
		easeOutExpo,
		easeInQuad,
		easeInCubic
	}

	private enum eTweenType
	{
		MOVE,
		ROTATE,
		SCALE
	}

	/// <summary>
	/// Seconds a tween lasts when given neither "time" nor "speed".
	/// </summary>
	private const float DEFAULT_TIME = 1f;

	private eTweenType m_Type;
	private Vector3 m_From;
	private Vector3 m_To;
	private float m_Duration;
	private float m_Elapsed;
	private EaseType m_EaseType;
	private string m_OnComplete;
	private GameObject m_OnCompleteTarget;

	/// <summary>
	/// Moves the target to the world position in time seconds.
	/// </summary>
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Hashtable args = new Hashtable();
		args.Add("position", position);
		args.Add("time", time);
		MoveTo(target, args);
	}

	/// <summary>
	/// Moves the target to args "position" (world).
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, eTweenType.MOVE, target.transform.position, (Vector3)args["position"], args);
	}

	/// <summary>
	/// Rotates the target to the euler angles args "rotation" (world), the short way round.
	/// </summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.eulerAngles;
		Vector3 to = (Vector3)args["rotation"];
		to = from + new Vector3(ShortAngle(to.x - from.x), ShortAngle(to.y - from.y), ShortAngle(to.z - from.z));
		Launch(target, eTweenType.ROTATE, from, to, args);
	}

	/// <summary>
	/// Rotates the target by args "amount", counted in whole turns per axis.
	/// </summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.eulerAngles;
		Launch(target, eTweenType.ROTATE, from, from + (Vector3)args["amount"] * 360f, args);
	}

	/// <summary>
	/// Scales the target to the local scale in time seconds.
	/// </summary>
	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Hashtable args = new Hashtable();
		args.Add("time", time);
		Launch(target, eTweenType.SCALE, target.transform.localScale, scale, args);
	}

	private static void Launch(GameObject target, eTweenType type, Vector3 from, Vector3 to, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.m_Type == type)
			{
				running.enabled = false;
				Destroy(running);
			}
		}

		iTween tween = target.AddComponent<iTween>();
		tween.m_Type = type;
		tween.m_From = from;
		tween.m_To = to;
		tween.m_Duration = DEFAULT_TIME;
		if (args.ContainsKey("time"))
		{
			tween.m_Duration = Convert.ToSingle(args["time"]);
		}
		else if (args.ContainsKey("speed"))
		{
			tween.m_Duration = Vector3.Distance(from, to) / Convert.ToSingle(args["speed"]);
		}
		tween.m_EaseType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
		tween.m_OnComplete = args["oncomplete"] as string;
		tween.m_OnCompleteTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
	}

	private void Update()
	{
		m_Elapsed += Time.deltaTime;
		float progress = m_Duration > 0f ? Mathf.Clamp01(m_Elapsed / m_Duration) : 1f;
		Vector3 value = m_From + (m_To - m_From) * Ease(progress);

		switch (m_Type)
		{
			case eTweenType.MOVE:
				transform.position = value;
				break;
			case eTweenType.ROTATE:
				transform.eulerAngles = value;
				break;
			case eTweenType.SCALE:
				transform.localScale = value;
				break;
		}

		if (progress >= 1f)
		{
			enabled = false;
			Destroy(this);
			if (m_OnComplete != null)
			{
				m_OnCompleteTarget.SendMessage(m_OnComplete, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	private float Ease(float t)
	{
		if (t >= 1f)
		{
			return 1f;
		}
		switch (m_EaseType)
		{
			case EaseType.easeInQuad:
				return t * t;
			case EaseType.easeInCubic:
				return t * t * t;
			default:
				return 1f - Mathf.Pow(2f, -10f * t);
		}
	}

	private static float ShortAngle(float degrees)
	{
		return Mathf.Repeat(degrees + 180f, 360f) - 180f;
	}
}
