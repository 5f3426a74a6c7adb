using UnityEngine;

/// <summary>
/// Turns a drag that starts on the Mivilin into START, AIMING and FIRE notifications carrying the
/// pull direction and length in world units.
/// </summary>
public class AimingTouchableArea : Subject, ITouchable {
	
	public BoxCollider m_MivilinCollider;
	
	[SerializeField]
	private DragArrowHint m_DragHintAnimation;
	public DragArrowHint DragHintAnimation { get { return m_DragHintAnimation; } }
	
	private TouchableComponent m_TouchableComponent;
	
	/// <summary>
	/// Not read in this class; the pull-back threshold is applied by observers.
	/// </summary>
	private const float MINIMUM_PULLBACK_DISTANCE = 10;
	
	private Vector3 m_TouchDownPosition = Vector3.zero;
	private Vector3 m_CurrentMovePosition = Vector3.zero;
	
	public enum eAimingState {
		START,
		AIMING,
		FIRE,
	}
	
	public struct AimingData {
		public eAimingState m_AimingState;
		public Vector3 m_NormalizedDirection;
		public float m_Magnitude;
		
		public AimingData( eAimingState aimingState, Vector3 normalizedDirection, float magnitude ) {
			m_AimingState = aimingState;
			m_NormalizedDirection = normalizedDirection;
			m_Magnitude = magnitude;
		}
	}
	
	private AimingData m_AimingData = new AimingData();
	
	private void Start() {
		RegisterTouchComponent();
	}

	override protected void OnDestroy() {
		base.OnDestroy();
		UnregisterTouchComponent();
	}
	
	private void RegisterTouchComponent() {
		{
			m_TouchableComponent = new TouchableComponent(this, true);
			m_TouchableComponent.RegisterTouchComponent(TouchHandler.Priority.Medium);
		
			//Configure Touch Handler
			m_TouchableComponent.getTouchHandler().m_swallowsTouches = true;
		}
		//Multiple touch related
		{
			// Swallows touches at medium priority and tracks several touches, dropping older ones
			// when a new one is claimed.
			m_TouchableComponent.getTouchHandler().m_HandleMultipleTouch = true; 	//Should the touchHandler keep track of multiple touches simultaneously
			m_TouchableComponent.getTouchHandler().m_CancelPreviousTouches = true; //Cancel all other touches that was made previously of this spaceObject
		}
	}
	
	private void UnregisterTouchComponent() {
		
		if(m_TouchableComponent != null )
		{
			m_TouchableComponent.UnregisterTouchComponent();
			m_TouchableComponent = null;
		}
	}
	
	private bool IsInsideCollider(Vector3 worldPosition) {
		worldPosition.z = gameObject.collider.bounds.center.z;
		return gameObject.collider.bounds.Contains(worldPosition);
	}
	
	public bool OnTouchBegan(TouchEvent evt) {
		//Determine if the touch began near the MivilinSprite
		m_TouchDownPosition = Camera.main.ScreenToWorldPoint(evt.position);
		Vector3 point = m_TouchDownPosition;
		point.z = m_MivilinCollider.transform.position.z;
		// A drag only starts inside the Mivilin collider, with z matched so only x and y are
		// compared, and when at most one touch is claimed.
		if( m_MivilinCollider.bounds.Contains(point) &&
		    m_TouchableComponent.getTouchHandler().m_claimedTouches.Count <= 1)
		{	
			m_AimingData = new AimingData(eAimingState.START, Vector3.zero, 0);
			NotifyObservers(m_AimingData);
			return true;
		}
		return false;
	}
	
	public void OnTouchMoved(TouchEvent evt) {
		m_CurrentMovePosition = Camera.main.ScreenToWorldPoint(evt.position);
		// The direction runs from the current finger position back to the touch-down point, so
		// pulling left gives a positive x.
		Vector3 direction = m_TouchDownPosition - m_CurrentMovePosition;
		m_AimingData.m_AimingState = eAimingState.AIMING;
		m_AimingData.m_NormalizedDirection = direction.normalized;
		m_AimingData.m_Magnitude = direction.magnitude;
		NotifyObservers(m_AimingData);
	}
	
	public void OnTouchEnded(TouchEvent evt) {
		// FIRE reuses the last AIMING direction and magnitude; a touch that never moved fires with
		// the START values, no direction and no length.
		m_AimingData.m_AimingState = eAimingState.FIRE;
		NotifyObservers(m_AimingData);
	}
}
