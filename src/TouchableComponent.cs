/// <summary>
/// Connects a touchable to the touch dispatcher through a TouchHandler.
/// </summary>
public class TouchableComponent
{
	private ITouchable m_Touchable;
	private bool m_IsFullScreen;
	private TouchHandler m_TouchHandler;

	/// <summary>
	/// A full-screen touchable is offered touches anywhere; otherwise only on its collider or renderer.
	/// </summary>
	public TouchableComponent(ITouchable touchable, bool isFullScreen)
	{
		m_Touchable = touchable;
		m_IsFullScreen = isFullScreen;
	}

	/// <summary>
	/// Starts giving touches to the touchable at a priority.
	/// </summary>
	public void RegisterTouchComponent(TouchHandler.Priority priority)
	{
		m_TouchHandler = new TouchHandler(m_Touchable, priority, m_IsFullScreen);
		TouchDispatcher.AddHandler(m_TouchHandler);
	}

	/// <summary>
	/// Stops giving touches to the touchable.
	/// </summary>
	public void UnregisterTouchComponent()
	{
		TouchDispatcher.RemoveHandler(m_TouchHandler);
	}

	/// <summary>
	/// The handler made by RegisterTouchComponent.
	/// </summary>
	public TouchHandler getTouchHandler()
	{
		return m_TouchHandler;
	}
}
