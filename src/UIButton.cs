using UnityEngine;

/// <summary>
/// A button pressed by touch on its collider (or renderer). It notifies its observers when a touch
/// goes down on it, when that touch leaves it (cancel) and when the touch is lifted on it (click).
/// The click is one value under the three names the code reads it by.
/// </summary>
public class UIButton : Subject, ITouchable
{
	/// <summary>
	/// The events a button notifies, as int arguments.
	/// </summary>
	public enum eEventId
	{
		DOWN = 0,
		CLICKED = 1,
		CANCELED = 2
	}

	/// <summary>
	/// The click, under its other enum name.
	/// </summary>
	public enum eButtonEvents
	{
		Clicked = eEventId.CLICKED
	}

	/// <summary>
	/// The click, as an int.
	/// </summary>
	public const int s_UI_EVENT_MESSAGE_BUTTON_PRESSED = (int)eEventId.CLICKED;

	/// <summary>
	/// Tells the observers which button this is.
	/// </summary>
	public int m_UIButtonID;

	/// <summary>
	/// The icon shown on the button.
	/// </summary>
	public BudgeSprite m_IconSprite;

	private bool m_IsEnabled = true;
	private bool m_IsPressed;
	private TouchableComponent m_TouchableComponent;

	protected override void Start()
	{
		base.Start();
		m_TouchableComponent = new TouchableComponent(this, false);
		m_TouchableComponent.RegisterTouchComponent(TouchHandler.Priority.High);
		m_TouchableComponent.getTouchHandler().m_swallowsTouches = true;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_TouchableComponent != null)
		{
			m_TouchableComponent.UnregisterTouchComponent();
			m_TouchableComponent = null;
		}
	}

	/// <summary>
	/// A disabled button takes no touches.
	/// </summary>
	public void SetEnabled(bool isEnabled)
	{
		m_IsEnabled = isEnabled;
		m_IsPressed = false;
	}

	/// <summary>
	/// Whether a notification is this button's click.
	/// </summary>
	public bool IsFired(ISubject subject, object args)
	{
		return subject == (ISubject)this && (int)args == (int)eEventId.CLICKED;
	}

	/// <summary>
	/// Whether a notification is a touch going down on this button.
	/// </summary>
	public bool IsDown(ISubject subject, object args)
	{
		return subject == (ISubject)this && (int)args == (int)eEventId.DOWN;
	}

	/// <summary>
	/// Whether a notification is a touch leaving this button before it was lifted.
	/// </summary>
	public bool IsCanceled(ISubject subject, object args)
	{
		return subject == (ISubject)this && (int)args == (int)eEventId.CANCELED;
	}

	/// <summary>
	/// A touch going down on an enabled button presses it.
	/// </summary>
	public bool OnTouchBegan(TouchEvent evt)
	{
		if (!m_IsEnabled)
		{
			return false;
		}
		m_IsPressed = true;
		NotifyObservers((int)eEventId.DOWN);
		return true;
	}

	/// <summary>
	/// The press is cancelled when the touch leaves the button.
	/// </summary>
	public void OnTouchMoved(TouchEvent evt)
	{
		if (m_IsPressed && !m_TouchableComponent.getTouchHandler().Contains(evt.position))
		{
			m_IsPressed = false;
			NotifyObservers((int)eEventId.CANCELED);
		}
	}

	/// <summary>
	/// Lifting the touch on the pressed button clicks it.
	/// </summary>
	public void OnTouchEnded(TouchEvent evt)
	{
		if (m_IsPressed)
		{
			m_IsPressed = false;
			NotifyObservers((int)eEventId.CLICKED);
		}
	}
}
