/*
 * Drives the hand's animation clips and their sound effects. The context sets the pickup duration,
 * the recharge state triggers the pickup, and the input state triggers the throw. HandDressup
 * strips the renderers from the child nodes that belong to the character not in play.
 */
using UnityEngine;
using System.Collections.Generic;

public class BasketballHand : Subject
{
	const string PICK_UP_BALL_ANIMATION_NAME = "hand pick up ball";
	const string THROW_BALL_ANIMATION_NAME = "throw ball";
	const string START_IDLE_ANIMATION_NAME = "hand idle 2";
	const string WIN_ANIMATION_NAME = "payoff_win";
	const string LOSE_ANIMATION_NAME = "Payoff_lose";
	const float THROW_BALL_START_TIME = 0.083333336f;
	const float PICK_UP_BALL_ANIMATION_SPEED = 6.0f; // The supported frame rate of the animation.
	
	[SerializeField] List<AudioClip> m_RandomPickupBallSFX = null;
	[SerializeField] List<AudioClip> m_RandomThrowBallSFX = null;
	
	float m_PickupAnimationDuration = 1.0f;
	public float PickupAnimationDuration
	{
		set
		{
			m_PickupAnimationDuration = value;
			
			// Scale our animation clips to match the duration we want to provide.
			animation[PICK_UP_BALL_ANIMATION_NAME].normalizedSpeed = PICK_UP_BALL_ANIMATION_SPEED;
			// The throw speed scales inversely with the pickup duration. For a 0.5 s clip and a
			// 1.0 duration, the speed is 5 × 0.5 / 1.0 = 2.5, and halving the duration doubles it;
			// the pickup speed stays fixed at 6.
			animation[THROW_BALL_ANIMATION_NAME].normalizedSpeed = (5.0f * animation[THROW_BALL_ANIMATION_NAME].length) / m_PickupAnimationDuration;
		}
	}
	
	public void HandDressup()
	{
		List<Transform> nodes = new List<Transform>();
		// The purple character loses the "generic" nodes, and every other character loses the
		// "purple" nodes.
		if(ActivityManager.Instance.CurrentCharacter == GameEnums.eCharacter.PURPLE_MIVILIN)
		{
			GenericFunctions.FindChildByName(gameObject.transform, ref nodes, "generic");
		}
		else
		{
			GenericFunctions.FindChildByName(gameObject.transform, ref nodes, "purple");
		}

		foreach(Transform node in nodes)
		{
			BudgeSprite nodeSprite = node.GetComponent<BudgeSprite>();
			if(nodeSprite != null)
			{
				// DestroyImmediate removes the components at once rather than at the end of the
				// frame.
				DestroyImmediate(nodeSprite);
			}

			DestroyImmediate(node.gameObject.renderer);
		}
		
		// Play 'waiting' animation.
		animation.Play(START_IDLE_ANIMATION_NAME);
	}

	public void PlayPickupBallAnimation()
	{
		animation.Play(PICK_UP_BALL_ANIMATION_NAME);
		
		AudioManager.Instance.PlaySFX(m_RandomPickupBallSFX);
	}
	
	public void PlayThrowBallAnimation()
	{
		animation.Play(THROW_BALL_ANIMATION_NAME);
		// The throw clip starts slightly past its beginning, skipping its opening frames.
		animation[THROW_BALL_ANIMATION_NAME].time = THROW_BALL_START_TIME;
		
		// Will result in this animation's speed being set to how long it took
		// to pick up the ball.

		AudioManager.Instance.PlaySFX(m_RandomThrowBallSFX);
	}
	
	public void PlayWinAnimation()
	{
		animation.Play(WIN_ANIMATION_NAME);
	}
	
	public void PlayLoseAnimation()
	{
		animation.Play(LOSE_ANIMATION_NAME);
	}
}
