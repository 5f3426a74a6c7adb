using UnityEngine;

/// <summary>
/// Turns the player's swipes anywhere on the screen into the runner's moves: up jumps, down slides.
/// </summary>
public class HurdleSwipeDetector : MonoBehaviour, ITouchable
{
	private const float MIN_SWIPE_PIXELS = 50f;

	/// <summary>
	/// The runner the swipes move.
	/// </summary>
	public MivilinHurdleContext m_MivilinHurdleContext;

	private TouchableComponent m_TouchableComponent;
	private Vector2 m_StartPosition;

	private void Awake()
	{
		m_TouchableComponent = new TouchableComponent(this, true);
		m_TouchableComponent.RegisterTouchComponent(TouchHandler.Priority.Medium);
	}

	private void OnDestroy()
	{
		m_TouchableComponent.UnregisterTouchComponent();
	}

	/// <summary>
	/// Any touch not taken by a button may be a swipe: it begins here.
	/// </summary>
	public bool OnTouchBegan(TouchEvent evt)
	{
		m_StartPosition = evt.position;
		return true;
	}

	/// <summary>
	/// The swipe is read when the touch is lifted.
	/// </summary>
	public void OnTouchMoved(TouchEvent evt)
	{
	}

	/// <summary>
	/// A touch lifted far enough above or below where it began is a swipe.
	/// </summary>
	public void OnTouchEnded(TouchEvent evt)
	{
		float swipe = evt.position.y - m_StartPosition.y;
		if (swipe >= MIN_SWIPE_PIXELS)
		{
			m_MivilinHurdleContext.OnJump();
		}
		else if (swipe <= -MIN_SWIPE_PIXELS)
		{
			m_MivilinHurdleContext.OnSlide();
		}
	}
}
