using UnityEngine;

public class BasketballWallMultiplier : BasketballColliderBase
{
	public int m_Multiplier = 1;
	
	protected override bool OnCollisionEnter(Collision col)
	{
		if (base.OnCollisionEnter(col))
		{
			BasketballSwipeDetector ball = col.gameObject.GetComponent<BasketballSwipeDetector>();
			// Falling means y velocity below zero; isAboveTarget is true when the ball is above
			// the target height.
			var isFalling = ball.gameObject.rigidbody.velocity.y < 0;
			var isAboveTarget = ball.transform.position.y > ball.m_Target.transform.position.y;
			
			if(!isFalling || !isAboveTarget)
			{
				ball.HasHitWall = true;
			}
			
			// Every qualifying wall hit adds its multiplier, clamped by the ball.
			ball.AddMultiplier(m_Multiplier);
			return true;
		}
		return false;
	}
}
