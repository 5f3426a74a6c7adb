using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the music, the sound effects and the tagged looping sounds, each on an audio source of
/// its own object. Clips named by string are resources.
/// </summary>
public class AudioManager : MonoBehaviour
{
	private const string INSTANCE_OBJECT_NAME = "AudioManager";
	private static AudioManager m_Instance = null;

	/// <summary>
	/// A looping sound: its source, the clip it loops once its start clip has played, and the
	/// clip that closes it.
	/// </summary>
	private class LoopingSFX
	{
		public AudioSource m_Source;
		public AudioClip m_LoopClip;
		public AudioClip m_EndClip;
	}

	/// <summary>
	/// Volume of the sound effects, 0 to 1.
	/// </summary>
	public float SFXVolume = 1f;

	/// <summary>
	/// When set, sound effects play muted.
	/// </summary>
	public bool IsSFXMuted = false;

	private AudioSource m_MusicSource;
	private List<AudioSource> m_SFXSources = new List<AudioSource>();
	private Dictionary<string, LoopingSFX> m_LoopingSFX = new Dictionary<string, LoopingSFX>();
	private List<KeyValuePair<float, AudioSource>> m_DelayedSFX = new List<KeyValuePair<float, AudioSource>>();

	public static bool IsInstanceNull
	{
		get { return m_Instance == null; }
	}

	/// <summary>
	/// Creates its object when none exists.
	/// </summary>
	public static AudioManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject singletonHost = new GameObject(INSTANCE_OBJECT_NAME);
				m_Instance = singletonHost.AddComponent<AudioManager>();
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
		m_MusicSource = gameObject.AddComponent<AudioSource>();
	}

	private void OnDestroy()
	{
		if (m_Instance == this)
		{
			m_Instance = null;
		}
	}

	/// <summary>
	/// Starts the delayed sounds that are due and moves looping sounds from their start clip to
	/// their loop.
	/// </summary>
	private void Update()
	{
		foreach (KeyValuePair<float, AudioSource> delayed in m_DelayedSFX.ToArray())
		{
			if (delayed.Key <= Time.time)
			{
				m_DelayedSFX.Remove(delayed);
				delayed.Value.Play();
			}
		}

		foreach (LoopingSFX looping in m_LoopingSFX.Values)
		{
			if (!looping.m_Source.isPlaying && looping.m_Source.clip != looping.m_LoopClip)
			{
				looping.m_Source.clip = looping.m_LoopClip;
				looping.m_Source.loop = true;
				looping.m_Source.Play();
			}
		}
	}

	/// <summary>
	/// Plays the clip once, or looping until stopped.
	/// </summary>
	public void PlaySFX(AudioClip clip, bool loop = false)
	{
		AudioSource source = GetSFXSource(clip, loop);
		source.Play();
	}

	/// <summary>
	/// Plays one of the clips, picked at random.
	/// </summary>
	public void PlaySFX(List<AudioClip> clips)
	{
		PlaySFX(clips[Random.Range(0, clips.Count)]);
	}

	/// <summary>
	/// Plays the clip of that name after the delay in seconds.
	/// </summary>
	public void PlaySFX(string clipName, bool loop = false, float delay = 0f)
	{
		AudioSource source = GetSFXSource(LoadClip(clipName), loop);
		if (delay > 0f)
		{
			m_DelayedSFX.Add(new KeyValuePair<float, AudioSource>(Time.time + delay, source));
		}
		else
		{
			source.Play();
		}
	}

	/// <summary>
	/// Stops every sound effect playing the clip.
	/// </summary>
	public void StopSFX(AudioClip clip)
	{
		foreach (AudioSource source in m_SFXSources)
		{
			if (source.clip == clip)
			{
				source.Stop();
			}
		}
	}

	/// <summary>
	/// Whether a sound effect is playing the clip.
	/// </summary>
	public bool IsSFXPlaying(AudioClip clip)
	{
		return m_SFXSources.Exists(source => source.clip == clip && source.isPlaying);
	}

	/// <summary>
	/// Plays the music of that name, in place of the music playing.
	/// </summary>
	public void PlayMusic(string clipName, bool loop)
	{
		m_MusicSource.clip = LoadClip(clipName);
		m_MusicSource.loop = loop;
		m_MusicSource.Play();
	}

	public void StopMusic()
	{
		m_MusicSource.Stop();
	}

	/// <summary>
	/// Plays a looping sound under the tag: the start clip once (if any), then the loop clip
	/// until StopLoopingSFX, which plays the end clip (if any). A sound already under the tag
	/// stops.
	/// </summary>
	public void PlayLoopingSFX(string tag, AudioClip startClip, AudioClip loopClip, AudioClip endClip = null)
	{
		StartLoopingSFX(tag, startClip, loopClip, endClip, SFXVolume);
	}

	/// <summary>
	/// Plays the clip of that name looping under the tag, at the volume.
	/// </summary>
	public void PlayLoopingSFX(string tag, string loopClipName, float volume)
	{
		StartLoopingSFX(tag, null, LoadClip(loopClipName), null, volume);
	}

	/// <summary>
	/// Stops the looping sound of the tag; unless immediate, its end clip plays.
	/// </summary>
	public void StopLoopingSFX(string tag, bool immediate = false)
	{
		LoopingSFX looping;
		if (!m_LoopingSFX.TryGetValue(tag, out looping))
		{
			return;
		}
		m_LoopingSFX.Remove(tag);
		looping.m_Source.Stop();
		if (!immediate && looping.m_EndClip != null)
		{
			PlaySFX(looping.m_EndClip);
		}
	}

	/// <summary>
	/// Stops every looping sound at once.
	/// </summary>
	public void StopAllLoopingSFX()
	{
		foreach (string tag in new List<string>(m_LoopingSFX.Keys))
		{
			StopLoopingSFX(tag, true);
		}
	}

	private void StartLoopingSFX(string tag, AudioClip startClip, AudioClip loopClip, AudioClip endClip, float volume)
	{
		StopLoopingSFX(tag, true);

		LoopingSFX looping = new LoopingSFX();
		looping.m_LoopClip = loopClip;
		looping.m_EndClip = endClip;
		looping.m_Source = GetSFXSource(startClip != null ? startClip : loopClip, startClip == null);
		looping.m_Source.volume = volume;
		looping.m_Source.Play();
		m_LoopingSFX[tag] = looping;
	}

	/// <summary>
	/// A sound effect source set up for the clip: a free one, or a new one when all are busy.
	/// </summary>
	private AudioSource GetSFXSource(AudioClip clip, bool loop)
	{
		AudioSource source = m_SFXSources.Find(s => !s.isPlaying && !IsReserved(s));
		if (source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
			m_SFXSources.Add(source);
		}
		source.clip = clip;
		source.loop = loop;
		source.volume = SFXVolume;
		source.mute = IsSFXMuted;
		return source;
	}

	/// <summary>
	/// Whether the source waits for a delayed start or belongs to a looping sound.
	/// </summary>
	private bool IsReserved(AudioSource source)
	{
		foreach (LoopingSFX looping in m_LoopingSFX.Values)
		{
			if (looping.m_Source == source)
			{
				return true;
			}
		}
		return m_DelayedSFX.Exists(delayed => delayed.Value == source);
	}

	private static AudioClip LoadClip(string clipName)
	{
		return Resources.Load(clipName) as AudioClip;
	}
}
