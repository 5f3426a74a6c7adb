using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the voice lines, one at a time, on an audio source of its own object. Clips are
/// resources named after the line. A line is refused while another one talks, unless it is
/// queued to follow it, and inside its repeat time after it last played.
/// </summary>
public class VOController : MonoBehaviour
{
	private const string INSTANCE_OBJECT_NAME = "VOController";
	private static VOController m_Instance = null;

	/// <summary>
	/// A voice line: its clip name, whether it waits for the line talking to end instead of
	/// being refused, whether it loops, and the seconds before it may play again (0: any time).
	/// </summary>
	public struct sVOInfo
	{
		public string m_Name;
		public bool m_IsQueued;
		public bool m_Loop;
		public float m_RepeatTime;

		public sVOInfo(string name, bool isQueued = false, bool loop = false, float repeatTime = 0f)
		{
			m_Name = name;
			m_IsQueued = isQueued;
			m_Loop = loop;
			m_RepeatTime = repeatTime;
		}
	}

	private AudioSource m_Source;
	private List<sVOInfo> m_Queue = new List<sVOInfo>();
	private Dictionary<string, float> m_LastPlayedTimes = new Dictionary<string, float>();

	/// <summary>
	/// Creates its object when none exists.
	/// </summary>
	public static VOController Instance
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject singletonHost = new GameObject(INSTANCE_OBJECT_NAME);
				m_Instance = singletonHost.AddComponent<VOController>();
			}
			return m_Instance;
		}
	}

	private void Awake()
	{
		if (m_Instance == null)
		{
			m_Instance = this;
		}
		m_Source = gameObject.AddComponent<AudioSource>();
	}

	private void OnDestroy()
	{
		if (m_Instance == this)
		{
			m_Instance = null;
		}
	}

	/// <summary>
	/// Plays the next queued line once the line talking has ended.
	/// </summary>
	private void Update()
	{
		if (!m_Source.isPlaying && m_Queue.Count > 0)
		{
			sVOInfo next = m_Queue[0];
			m_Queue.RemoveAt(0);
			Play(next);
		}
	}

	/// <summary>
	/// Plays the line, or queues it behind the line talking when it is a queued line. Returns
	/// false when refused: inside its repeat time, or another line talks and it is not queued.
	/// </summary>
	public bool PlayVO(sVOInfo info)
	{
		float lastPlayedTime;
		if (info.m_RepeatTime > 0f && m_LastPlayedTimes.TryGetValue(info.m_Name, out lastPlayedTime) && Time.time - lastPlayedTime < info.m_RepeatTime)
		{
			return false;
		}

		if (m_Source.isPlaying)
		{
			if (!info.m_IsQueued)
			{
				return false;
			}
			m_Queue.Add(info);
			return true;
		}

		Play(info);
		return true;
	}

	/// <summary>
	/// Plays the first of the lines, in random order, that is not refused.
	/// </summary>
	public void PlayShuffledVO(List<sVOInfo> lines)
	{
		List<sVOInfo> shuffled = new List<sVOInfo>(lines);
		while (shuffled.Count > 0)
		{
			int index = Random.Range(0, shuffled.Count);
			if (PlayVO(shuffled[index]))
			{
				return;
			}
			shuffled.RemoveAt(index);
		}
	}

	/// <summary>
	/// Silences the line talking and drops the queued ones.
	/// </summary>
	public void StopVO()
	{
		m_Queue.Clear();
		m_Source.Stop();
	}

	private void Play(sVOInfo info)
	{
		m_LastPlayedTimes[info.m_Name] = Time.time;
		m_Source.clip = Resources.Load(info.m_Name) as AudioClip;
		m_Source.loop = info.m_Loop;
		m_Source.Play();
	}
}
