using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the pop-up texts: their text, size, colour and fading, and the end of their animation,
/// which calls m_OnAnimationDone.
/// </summary>
public class AnimatedFont : MonoBehaviour
{
	private const float FADE_TIME = 1f;

	/// <summary>
	/// The sizes of pop-up.
	/// </summary>
	public enum eAnimatedFontSize
	{
		MEDIUM,
		LARGE
	}

	/// <summary>
	/// The scale of each size.
	/// </summary>
	private static readonly Dictionary<eAnimatedFontSize, float> SIZE_SCALES = new Dictionary<eAnimatedFontSize, float>()
	{
		{ eAnimatedFontSize.MEDIUM, 1f },
		{ eAnimatedFontSize.LARGE, 1.5f }
	};

	/// <summary>
	/// The text shown.
	/// </summary>
	public TextMesh m_Text;

	/// <summary>
	/// The font used when the language has no font of its own.
	/// </summary>
	public Font m_InitialFont;

	/// <summary>
	/// Whether the text fades out while it plays.
	/// </summary>
	public bool m_UseFade;

	/// <summary>
	/// Called when the animation is done.
	/// </summary>
	public Action m_OnAnimationDone;

	/// <summary>
	/// Scales the pop-up to a size.
	/// </summary>
	public void SetSize(eAnimatedFontSize size)
	{
		transform.localScale = Vector3.one * SIZE_SCALES[size];
	}

	/// <summary>
	/// Gives the text a coloured material.
	/// </summary>
	public void SetColor(Material material)
	{
		m_Text.renderer.material = material;
	}

	protected virtual void Update()
	{
		if (PauseManager.Instance.IsPaused)
		{
			return;
		}
		if (m_UseFade)
		{
			Color color = m_Text.color;
			color.a = Mathf.Max(0f, color.a - Time.deltaTime / FADE_TIME);
			m_Text.color = color;
		}
	}

	/// <summary>
	/// Ends the pop-up: its text is made opaque again for its next use, and m_OnAnimationDone is
	/// called.
	/// </summary>
	protected virtual void OnAnimationDone()
	{
		Color color = m_Text.color;
		color.a = 1f;
		m_Text.color = color;
		if (m_OnAnimationDone != null)
		{
			m_OnAnimationDone();
		}
	}
}
