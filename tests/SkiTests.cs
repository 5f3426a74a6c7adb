using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SkiTests
{
	/// <summary>Pushes every quarter second down the ramp (it ends at 4 s), a jump at jumpTime, no tilt; the score.</summary>
	static float Jump(float jumpTime, out SkiContext ski)
	{
		List<float> presses = new List<float>();
		for (float t = 0.2f; t < 4f; t += 0.25f)
		{
			presses.Add(t);
		}
		presses.Add(jumpTime);
		ski = SkiScene.Play(presses, 0f, Path.GetTempFileName());
		return ActivityManager.Instance.CurrentScore;
	}

	[Fact]
	public void JumpLandsWhereItsSpeedCarriesAndALaterJumpShorter()
	{
		SkiContext ski;
		float distance = Jump(4.1f, out ski);
		Vector3 from = SkiScene.s_TakeOffPosition, velocity = SkiScene.s_TakeOffVelocity;
		float height = PhysicsController.ToMivilinMeter(from.y - ski.m_LandingGround.position.y);
		float expected = PhysicsController.ToMivilinMeter(from.x - ski.m_RampGenerator.m_EndPoint.position.x) + velocity.x * PhysicsController.AirTime(height, velocity.y, 0f);
		Assert.True(velocity.y > -5f, "the jump sprang up");
		Assert.InRange(distance, expected - 0.01f, expected + velocity.x * Host.FRAME);
		Assert.InRange(Jump(4.4f, out ski), 20f, distance - 3f);
	}

	[Fact]
	public void PressesDuringThePushOffAtMostDoubleItsSpeed()
	{
		// The push off, then four presses while its animation plays.
		SkiContext ski = SkiScene.Play(new List<float> { 0.2f, 0.25f, 0.3f, 0.35f, 0.4f }, 0f, Path.GetTempFileName());

		Assert.InRange(ski.m_SkiPuppet.animation["ski_start"].normalizedSpeed, 1f, 2f);
	}
}
