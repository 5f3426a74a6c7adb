using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Renders the remaining game time on four digit sprites and a colon, and beeps and blinks during
/// the last seconds.
/// </summary>
public class BasketballClock : MonoBehaviour
{
	// For when the text starts beeping and blinking.
	// Will still play audio beep until 0.
	private const int EXPIRE_WARNING_TIME = 5;
	
	[SerializeField] BudgeSprite m_SecondsTens;
	[SerializeField] BudgeSprite m_SecondsOnes;
	[SerializeField] BudgeSprite m_MilliTens;
	[SerializeField] BudgeSprite m_MilliOnes;
	[SerializeField] BudgeSprite m_Colon;
	[SerializeField] AudioClip m_ExpiringSFX;
	
	private int m_SFXCounter;
	
	readonly List<string> DIGIT_SPRITE_NAMES = new List<string>() { "Clock0", "Clock1", "Clock2", "Clock3", "Clock4", "Clock5", "Clock6", "Clock7", "Clock8", "Clock9" };
	
	public void UpdateTime(float time)
	{
		// Digits are extracted from the float by truncation; for example 12.37 gives tens 1, ones
		// 2, tenths 3 and hundredths 7.
		int tensSeconds = ((int)time / 10) % 10;
		int onesSeconds = ((int)time) % 10;
		
		int tensMillis = ((int)(time * 10)) % 10;
		int onesMillis = ((int)(time * 100)) % 10;
		
		// Clamp so we don't go out of bounds.
		tensSeconds = Mathf.Clamp(tensSeconds, 0, DIGIT_SPRITE_NAMES.Count - 1);
		onesSeconds = Mathf.Clamp(onesSeconds, 0, DIGIT_SPRITE_NAMES.Count - 1);
		tensMillis = Mathf.Clamp(tensMillis, 0, DIGIT_SPRITE_NAMES.Count - 1);
		onesMillis = Mathf.Clamp(onesMillis, 0, DIGIT_SPRITE_NAMES.Count - 1);
		
		m_SecondsTens.SwitchSprite(DIGIT_SPRITE_NAMES[tensSeconds]);
		m_SecondsOnes.SwitchSprite(DIGIT_SPRITE_NAMES[onesSeconds]);
		m_MilliTens.SwitchSprite(DIGIT_SPRITE_NAMES[tensMillis]);
		m_MilliOnes.SwitchSprite(DIGIT_SPRITE_NAMES[onesMillis]);
		
		// Flash when we get to the last few seconds.
		if (time < EXPIRE_WARNING_TIME)
		{
			// Play the expire sfx only when the second time changes, and only
			// until we hit < 1 time remaining.
			if(onesSeconds < m_SFXCounter)
			{
				// The counter starts at 5 and drops by one per beep, so at most five beeps play; a
				// ones digit of 4 down to 0 each trigger once.
				AudioManager.Instance.PlaySFX(m_ExpiringSFX);
				m_SFXCounter--;
			}
			
			// Tenths of 6 or 8 hide the display, so each second in the warning window blinks off
			// twice near its end.
			if(tensMillis > 4 && tensMillis % 2 == 0)
			{
				m_SecondsTens.gameObject.SetActive(false);
				m_SecondsOnes.gameObject.SetActive(false);
				m_MilliTens.gameObject.SetActive(false);
				m_MilliOnes.gameObject.SetActive(false);
				m_Colon.gameObject.SetActive(false);
			}
			else
			{
				m_SecondsTens.gameObject.SetActive(true);
				m_SecondsOnes.gameObject.SetActive(true);
				m_MilliTens.gameObject.SetActive(true);
				m_MilliOnes.gameObject.SetActive(true);
				m_Colon.gameObject.SetActive(true);
			}
		}
		else
		{
			// Resetting here while above five seconds means a restarted clock beeps again on its
			// next run-down.
			m_SFXCounter = EXPIRE_WARNING_TIME;
			
			// Flash the colon once a second. Tens of Millis is used because
			// of the way it is ceiled - if you don't see millis tens == x.
			// Here, 0.5f is actually displayed as 0, ensuring the colon stays
			// around for an entire second and isn't on for like 2/3rds of the
			// second.
			if(tensMillis < 5)
			{
				m_Colon.gameObject.SetActive(true);
			}
			else
			{
				m_Colon.gameObject.SetActive(false);
			}
		}
	}
}
