/// <summary>
/// The skier lands and stops; the outro follows the landing animation.
/// </summary>
public class SkiLandingState : SkiState
{
	public override void OnBegin()
	{
		base.OnBegin();
		m_SkiContext.m_PhysicsData.Reset();
		m_SkiContext.m_SkiPuppet.PlayLandingAnimation();
	}

	public override void UpdateState()
	{
		base.UpdateState();
		m_IsDone = !m_SkiContext.m_SkiPuppet.IsPlayingLandingAnimation();
	}

	public override string GetNextStateId()
	{
		return eSkiStateId.OUTRO_STATE;
	}
}
