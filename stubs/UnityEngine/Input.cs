// Stand-in for the game engine: plain input. There is no device: the host sets the touches of the coming frame
// (Input.SetTouches) and the device tilt (Input.SetAcceleration), and the game reads them back.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	/// <summary>One finger on the screen: its id, position in pixels (origin bottom left) and phase.</summary>
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>The touches and tilt the host feeds.</summary>
	public static class Input
	{
		private static Touch[] s_Touches = new Touch[0];

		public static int touchCount
		{
			get { return s_Touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
		}

		/// <summary>The device's acceleration in g along its axes (the tilt).</summary>
		public static Vector3 acceleration { get; private set; }

		/// <summary>The host's part: the touches read until the next call (call with none for no touch).</summary>
		public static void SetTouches(params Touch[] touches)
		{
			s_Touches = touches;
		}

		/// <summary>The host's part: the device tilt read until the next call.</summary>
		public static void SetAcceleration(Vector3 value)
		{
			acceleration = value;
		}
	}
}
