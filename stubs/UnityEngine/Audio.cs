// Stand-in for the game engine: plain audio without sound. A source "plays" its clip for the clip's length
// (forever when looping), so the game can ask whether it is playing; clips are scene data the host makes.
namespace UnityEngine
{
	/// <summary>A sound: its name and its length in seconds.</summary>
	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Plays one clip at a time.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pan;
		public bool loop;
		public bool mute;
		[System.NonSerialized] private bool m_IsPlaying;
		[System.NonSerialized] private float m_Time;

		public bool isPlaying
		{
			get { return m_IsPlaying; }
		}

		/// <summary>Plays the clip from its start.</summary>
		public void Play()
		{
			m_Time = 0f;
			m_IsPlaying = clip != null;
		}

		public void Stop()
		{
			m_IsPlaying = false;
		}

		private void Update()
		{
			if (m_IsPlaying && !loop)
			{
				m_Time += Time.deltaTime;
				if (m_Time >= clip.length)
				{
					m_IsPlaying = false;
				}
			}
		}
	}
}
