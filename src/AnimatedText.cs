/*
 * Floating text whose play call places it at a fixed depth, sets size and text, starts its
 * animation, optionally fires sparks at the same point, and swaps in a localized font when one
 * exists.
 */
using UnityEngine;

public class AnimatedText : AnimatedFont
{
	private const float Z_OFFSET = -55;

	public ParticleSystem 	m_Sparks;

	//-------------------
	//- PUBLIC METHODS --
	//-------------------
	public void Play(string text, eAnimatedFontSize size, Vector3 startPosition, bool emitSparks = true)
	{
		SetSize(size);

		// update position
		startPosition.z = Z_OFFSET;
		transform.position = startPosition;

		// update text
		m_Text.text = text;

		// start animation
		animation.Play();

		// emit sparks if needed
		if(emitSparks == true)
		{
			m_Sparks.transform.position = startPosition;
			m_Sparks.Play();
		}

		// Localize Font
		LocalizedFontData localizedFontData = LocalizedFontController.Instance.GetLocalizedFontData(m_InitialFont);
		if (localizedFontData.m_LocalizedFont != null)
		{
			m_Text.font = localizedFontData.m_LocalizedFont;
			m_Text.renderer.material.mainTexture = localizedFontData.m_LocalizedFont.material.mainTexture;
			m_Text.fontSize = (int)localizedFontData.m_LocalizedFontSize;		
		}
		else 
		{
			// Without a localized font the initial font is put back, so a reused object does not
			// keep a previous font.
			m_Text.font = m_InitialFont;
		}
	}

	public void		OnIntroCompleted()
	{
		OnAnimationDone();
	}

	protected override void OnAnimationDone ()
	{
		base.OnAnimationDone ();
	}
}
