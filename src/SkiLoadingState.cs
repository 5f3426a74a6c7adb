/// <summary>
/// Builds the ramp.
/// </summary>
public class SkiLoadingState : SkiState
{
	public override void OnBegin()
	{
		base.OnBegin();
		m_SkiContext.m_RampGenerator.GenerateRamp();
	}
}
