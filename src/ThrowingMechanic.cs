using UnityEngine;

/// <summary>
/// The throw's own unsteadiness: an arrow aimed at a ring may drift one ring outward, and from
/// the outer ring off the target. A shot through the bullseye stays there.
/// </summary>
public class ThrowingMechanic
{
	/// <summary>
	/// Chance that an arrow drifts one ring outward.
	/// </summary>
	private const float DRIFT_CHANCE = 0.2f;

	/// <summary>
	/// The score level the arrow lands on: the aimed level, or one lower by chance (-1 is off the
	/// target). A miss stays a miss and the highest level is kept.
	/// </summary>
	public static int GetCorrectedScoreLevel(int scoreLevel, int highestScoreLevel)
	{
		if (scoreLevel == -1 || scoreLevel == highestScoreLevel)
		{
			return scoreLevel;
		}
		return Random.Range(0f, 1f) < DRIFT_CHANCE ? scoreLevel - 1 : scoreLevel;
	}
}
