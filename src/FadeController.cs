using System;
using UnityEngine;

/// <summary>
/// Fades a screen overlay in (covering the screen) and out (revealing it) over frames, and calls
/// m_OnFadeCompleted when a fade ends.
/// </summary>
public class FadeController : MonoBehaviour
{
	private const string INSTANCE_OBJECT_NAME = "FadeController";
	private const float FADE_TIME = 0.3f;
	private const float FADE_IN_DELAY = 0.2f;

	/// <summary>
	/// Called when a fade ends.
	/// </summary>
	public Action m_OnFadeCompleted;

	/// <summary>
	/// The overlay whose colour alpha follows the fade, when the scene has one.
	/// </summary>
	public Renderer m_Overlay;

	private static FadeController m_Instance = null;

	private float m_Alpha;
	private float m_TargetAlpha;
	private float m_Delay;
	private bool m_IsFading;

	/// <summary>
	/// Lazily creates a host object when none exists.
	/// </summary>
	public static FadeController Instance
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject singletonHost = new GameObject(INSTANCE_OBJECT_NAME);
				m_Instance = singletonHost.AddComponent<FadeController>();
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
	}

	private void OnDestroy()
	{
		if (m_Instance == this)
		{
			m_Instance = null;
		}
	}

	/// <summary>
	/// Uncovers the screen.
	/// </summary>
	public void FadeOut()
	{
		m_TargetAlpha = 0f;
		m_Delay = 0f;
		m_IsFading = true;
	}

	/// <summary>
	/// Covers the screen after a short delay.
	/// </summary>
	public void DelayFadeIn()
	{
		m_TargetAlpha = 1f;
		m_Delay = FADE_IN_DELAY;
		m_IsFading = true;
	}

	private void Update()
	{
		if (!m_IsFading)
		{
			return;
		}
		if (m_Delay > 0f)
		{
			m_Delay -= Time.deltaTime;
			return;
		}

		m_Alpha = Mathf.MoveTowards(m_Alpha, m_TargetAlpha, Time.deltaTime / FADE_TIME);
		if (m_Overlay != null)
		{
			Color color = m_Overlay.material.color;
			color.a = m_Alpha;
			m_Overlay.material.color = color;
		}

		if (m_Alpha == m_TargetAlpha)
		{
			m_IsFading = false;
			if (m_OnFadeCompleted != null)
			{
				m_OnFadeCompleted();
			}
		}
	}
}
