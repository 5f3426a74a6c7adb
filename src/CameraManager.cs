using UnityEngine;

/// <summary>
/// Gives the cameras of the scene to the code that needs them.
/// </summary>
public class CameraManager
{
	private static CameraManager m_Instance = null;

	public static CameraManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new CameraManager();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The scene's main camera.
	/// </summary>
	public Camera MainCamera
	{
		get { return Camera.main; }
	}
}
