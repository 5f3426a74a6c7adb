/*
 * Drives one falling leaf: while the game is not paused it falls with a random downward start
 * speed and drifts sideways under a new random acceleration each frame. When the UIButton it
 * observes is clicked, it passes its m_BoostLevel on to its own observers.
 */
using UnityEngine;

public class BonusLeaf : SubjectObserver
{
	public float m_BoostLevel;

	public Animation m_HintAnimation;

	[SerializeField]
	private LandanoSprite m_Sprite;

	private string m_CurrentAnimationName;

	private string GOOD_LEAF_SPRITE_NAME = "feuille1";
	private string BAD_LEAF_SPRITE_NAME = "feuille2";

	public Vector3 m_Velocity = Vector3.zero;
	public Vector3 m_Acceleration = Vector3.zero;

	public Vector3 SpritePosition
	{
		get { return m_Sprite.transform.position; }
	}

	protected override void Start()
	{
		base.Start();

		// The start speed is negative, so the leaf moves down in local y, at between 100 and 300
		// units per second.
		m_Velocity.y = Random.Range(-300f, -100f);

        if (HardwareManager.Instance.GetDeviceScreenSize() <= 5f)
        {
            // On screens of 5 or less, each leaf is scaled by a random factor from 1 to 2.
            transform.localScale = transform.localScale * Random.Range(1f, 2f);
        }
	}

	protected void Update()
	{
		if(PauseManager.Instance.IsPaused)
			return;

		// Make the leaf float in the wind!!
			m_Acceleration.x = Random.Range(300f, -300f);

			// Acceleration adds to velocity every frame, so the sideways speed is a random walk.
			m_Velocity += m_Acceleration * Time.deltaTime;
			Vector3 position = transform.localPosition;
			position += m_Velocity * Time.deltaTime;
			transform.localPosition = position;
	}

	public override void OnNotify (ISubject subject, object args)
	{
		base.OnNotify (subject, args);

		// The args payload is replaced by m_BoostLevel, so observers receive the leaf's positive
		// or negative boost.
		if (subject is UIButton && ((UIButton.eButtonEvents)args) == UIButton.eButtonEvents.Clicked)
		{
			// Extend this throughout the subject chain
			NotifyObservers(m_BoostLevel);
		}
	}

	public void PlayHintAnimation()
	{
		m_HintAnimation.Play();
	}

	public void PlayAnimation(string animationName)
	{
	}

	public void SetGoodColour()
	{
		m_Sprite.SwitchSprite(GOOD_LEAF_SPRITE_NAME);
	}

	public void SetBadColour()
	{
		m_Sprite.SwitchSprite(BAD_LEAF_SPRITE_NAME);
	}

	private void OnAnimationComplete()
	{
	}
}
