// Stand-in for the game engine: plain clip playback, no rebuild of the engine's animation system.
// Nothing is sampled or blended: each playing clip's time advances with the frame, wraps as its wrap mode says,
// and the clip's events are sent by name to the object when its time passes them. Clips and events are scene
// data the host supplies (AnimationClip with name, length, wrapMode, AddEvent; Animation.AddClip).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>How a clip's time behaves past its end (Default plays as Once).</summary>
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	/// <summary>A call by name at a time of a clip, with an optional float argument.</summary>
	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public float floatParameter;
	}

	/// <summary>A clip: its name, length in seconds, wrap mode and events. Scene data the host makes.</summary>
	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal List<AnimationEvent> m_Events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			m_Events.Add(evt);
		}
	}

	/// <summary>The playback of one clip on an Animation: time, speed, wrap mode.</summary>
	public class AnimationState
	{
		internal AnimationClip m_Clip;
		internal string m_Name;
		internal float m_Time;
		internal bool m_Playing;
		// Set by Play; the first advance then also sends the events at its starting time.
		internal bool m_JustStarted;
		// Counts changes made from outside the clock (Play, Stop, time set), so an event receiver that
		// takes over the state stops the rest of that frame's events and the end-of-clip stop.
		internal int m_Changes;

		public float speed = 1f;
		public WrapMode wrapMode;

		internal AnimationState(AnimationClip clip, string name)
		{
			m_Clip = clip;
			m_Name = name;
			wrapMode = clip.wrapMode;
		}

		public string name { get { return m_Name; } }
		public AnimationClip clip { get { return m_Clip; } }
		public float length { get { return m_Clip.length; } }

		public float time
		{
			get { return m_Time; }
			set
			{
				m_Time = value;
				m_Changes++;
			}
		}

		/// <summary>Time as a fraction of the length.</summary>
		public float normalizedTime
		{
			get { return m_Time / length; }
			set { time = value * length; }
		}

		/// <summary>Speed in lengths per second.</summary>
		public float normalizedSpeed
		{
			get { return speed / length; }
			set { speed = value * length; }
		}
	}

	/// <summary>
	/// Plays clips by name. Playing one clip stops the others; a cross-fade switches at once.
	/// </summary>
	public class Animation : Behaviour
	{
		// Serialized, so Instantiate copies them; the states are rebuilt from them.
		private AnimationClip m_Clip;
		private List<AnimationClip> m_Clips = new List<AnimationClip>();
		private List<string> m_ClipNames = new List<string>();
		[NonSerialized] private Dictionary<string, AnimationState> m_States;

		/// <summary>The default clip, played by Play().</summary>
		public AnimationClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				return States.TryGetValue(name, out state) ? state : null;
			}
		}

		private Dictionary<string, AnimationState> States
		{
			get
			{
				if (m_States == null)
				{
					m_States = new Dictionary<string, AnimationState>();
					for (int i = 0; i < m_Clips.Count; i++)
					{
						m_States[m_ClipNames[i]] = new AnimationState(m_Clips[i], m_ClipNames[i]);
					}
				}
				return m_States;
			}
		}

		/// <summary>The host's part: adds a clip under a name. The first clip added becomes the default clip.</summary>
		public void AddClip(AnimationClip clip, string newName)
		{
			m_Clips.Add(clip);
			m_ClipNames.Add(newName);
			States[newName] = new AnimationState(clip, newName);
			if (m_Clip == null)
			{
				m_Clip = clip;
			}
		}

		/// <summary>Plays the default clip.</summary>
		public bool Play()
		{
			return m_Clip != null && Play(m_Clip.name);
		}

		/// <summary>Plays the clip and stops the others; a clip already playing goes on from its time.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			foreach (AnimationState other in States.Values)
			{
				if (other != state)
				{
					Halt(other);
				}
			}
			if (!state.m_Playing)
			{
				state.m_Playing = true;
				state.m_JustStarted = true;
			}
			state.m_Changes++;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.m_Playing;
		}

		/// <summary>Stops every clip and rewinds it.</summary>
		public void Stop()
		{
			foreach (AnimationState state in States.Values)
			{
				Halt(state);
			}
		}

		private static void Halt(AnimationState state)
		{
			state.m_Playing = false;
			state.m_Time = 0f;
			state.m_Changes++;
		}

		private void Update()
		{
			foreach (AnimationState state in new List<AnimationState>(States.Values))
			{
				if (state.m_Playing)
				{
					Advance(state, Time.deltaTime * state.speed);
				}
			}
		}

		/// <summary>Moves the state's time, sends the events passed on the way, and stops a Once clip at its end.</summary>
		private void Advance(AnimationState state, float delta)
		{
			if (delta == 0f)
			{
				return;
			}
			WrapMode mode = state.wrapMode == WrapMode.Default ? WrapMode.Once : state.wrapMode;
			float length = state.length;
			float from = state.m_Time;
			float to = from + delta;
			bool forward = delta > 0f;
			bool started = state.m_JustStarted;
			state.m_JustStarted = false;

			bool ends = false;
			if (mode == WrapMode.Once || mode == WrapMode.ClampForever)
			{
				if (forward && to >= length)
				{
					to = length;
					ends = mode == WrapMode.Once;
				}
				else if (!forward && to <= 0f)
				{
					to = 0f;
					ends = mode == WrapMode.Once;
				}
			}
			state.m_Time = to;

			// Event times on the unwrapped time line: once, every length (Loop), or there and back every two lengths (PingPong).
			List<KeyValuePair<float, AnimationEvent>> passed = new List<KeyValuePair<float, AnimationEvent>>();
			float lo = Math.Min(from, to);
			float hi = Math.Max(from, to);
			foreach (AnimationEvent evt in state.m_Clip.m_Events)
			{
				List<float> offsets = new List<float>();
				float period = 0f;
				offsets.Add(evt.time);
				if (mode == WrapMode.Loop)
				{
					period = length;
				}
				else if (mode == WrapMode.PingPong)
				{
					period = 2f * length;
					offsets.Add(2f * length - evt.time);
				}
				foreach (float offset in offsets)
				{
					int first = period > 0f ? (int)Math.Floor((lo - offset) / period) : 0;
					int last = period > 0f ? (int)Math.Ceiling((hi - offset) / period) : 0;
					for (int k = first; k <= last; k++)
					{
						float at = offset + k * period;
						bool inside = forward
							? (at > from || started && at == from) && at <= to
							: (at < from || started && at == from) && at >= to;
						if (inside && !passed.Exists(p => p.Key == at && p.Value == evt))
						{
							passed.Add(new KeyValuePair<float, AnimationEvent>(at, evt));
						}
					}
				}
			}
			passed.Sort((a, b) => forward ? a.Key.CompareTo(b.Key) : b.Key.CompareTo(a.Key));

			int changes = state.m_Changes;
			foreach (KeyValuePair<float, AnimationEvent> p in passed)
			{
				gameObject.SendMessage(p.Value.functionName, p.Value.floatParameter);
				if (state.m_Changes != changes)
				{
					return;
				}
			}
			if (ends)
			{
				Halt(state);
			}
		}
	}
}
