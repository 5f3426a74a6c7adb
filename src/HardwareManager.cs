using UnityEngine;

/// <summary>
/// Facts about the device the game runs on.
/// </summary>
public class HardwareManager
{
	private static HardwareManager m_Instance = null;

	public static HardwareManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new HardwareManager();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The screen's pixels per inch; the host sets it for the device it plays (132: a 9.7 inch
	/// tablet at 1024 x 768).
	/// </summary>
	public float ScreenDpi = 132f;

	/// <summary>
	/// The screen's diagonal in inches, from its size in pixels and its pixel density.
	/// </summary>
	public float GetDeviceScreenSize()
	{
		return Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / ScreenDpi;
	}
}
