/*
 * Spawns cloud prefabs at random heights and bursts the clouds that the trampoline character is
 * inside when it flips. In Start, CloudController creates m_NumClouds clouds, starts each one
 * travelling and keeps them in a list. When its TrampolineMivilin notifies it that a flip has
 * started, it tests each cloud's collider bounds against the character's position and calls OnFlip
 * on every cloud that contains it. Each BurstableCloud counts flips down and pulses until the last
 * flip plays the burst animation. The end of that animation restarts its travel and resets the
 * count.
 */
using UnityEngine;
using System.Collections.Generic;

public class BurstableCloud : MonoBehaviour
{
	private const int 	NUM_FLIPS_TO_BURST		 		= 2;
	
	private const string PULSE_ANIMATION_NAME 			= "PulseCloud";
	private const string IDLE_ANIMATION_NAME 			= "IdleCloud";
	private const string BURST_ANIMATION_NAME 			= "ExplodingCloud";
	
	public Animation m_TravellingAnimation;
	
	private int m_BurstCountdown;
	
    private RangeAttribute	TRAVELLING_SPEED_RANGE 		= new RangeAttribute(0.5f, 3.0f);
	
	public void StartTravelling()
	{
		animation.Play(IDLE_ANIMATION_NAME);
		// Resetting here means each restarted cloud again needs NUM_FLIPS_TO_BURST flips before it
		// bursts.
		m_BurstCountdown = NUM_FLIPS_TO_BURST;
		
		m_TravellingAnimation.Play();
		
		// Half the time the travel clip starts at its end and plays backwards at a speed between
		// -3 and -0.5, so the cloud crosses the other way. Otherwise it runs forward from the
		// start at a speed between 0.5 and 3.
		if(Random.Range(0f, 1f) > 0.5f)
		{
			m_TravellingAnimation[m_TravellingAnimation.clip.name].normalizedTime = 0.999f;
			m_TravellingAnimation[m_TravellingAnimation.clip.name].speed = Random.Range(-TRAVELLING_SPEED_RANGE.max, -TRAVELLING_SPEED_RANGE.min);
		}
		else
		{
			m_TravellingAnimation[m_TravellingAnimation.clip.name].normalizedTime = 0f;
			m_TravellingAnimation[m_TravellingAnimation.clip.name].speed = Random.Range(TRAVELLING_SPEED_RANGE.min, TRAVELLING_SPEED_RANGE.max);
		}
	}
	
	public void OnFlip()
	{
		m_BurstCountdown -= 1;
		
		// With a count of 2, the first flip leaves 1 and pulses, and the second leaves 0 and
		// bursts.
		if(m_BurstCountdown > 0)
		{
			animation.Play(PULSE_ANIMATION_NAME);
		}
		else
		{
			animation.Play(BURST_ANIMATION_NAME);
		}
	}
	
	// Called from animation
	private void OnBurstComplete()
	{
		StartTravelling();
	}
}

public class CloudController : Observer
{
	public Transform 				m_LowerLimit;
	public Transform 				m_UpperLimit;
	
	public int 						m_NumClouds;
	
	public GameObject 				m_CloudPrefab;
	
	public TrampolineMivilin 			m_Mivilin;
	
	private List< GameObject > 		m_SpawnedClouds = new List<GameObject>();
	
	
	protected override void Start()
	{
		base.Start();
		
		// Without a prefab no clouds are spawned, so HandleMivilinFlip walks an empty list.
		if(m_CloudPrefab == null)
		{
			return;
		}
		
		// Create clouds!
		for(int i = 0; i < m_NumClouds; i++)
		{
			GameObject cloud 						= Instantiate(m_CloudPrefab) as GameObject;
			cloud.transform.parent 					= gameObject.transform;
			// Each cloud gets a random local height between the two limit transforms, with x and z
			// at 0.
			cloud.transform.localPosition 			= new Vector3(0.0f, Random.Range(m_LowerLimit.localPosition.y, m_UpperLimit.localPosition.y), 0.0f);
			
			BurstableCloud burstableCloud 			= cloud.GetComponentInChildren<BurstableCloud>();
			burstableCloud.StartTravelling();
			
			m_SpawnedClouds.Add(cloud);
		}
	}
	
	public override void OnNotify(ISubject aSubject, object aArgs)
	{
		base.OnNotify(aSubject, aArgs);
		
		// Only a FLIP_STARTED event from the assigned m_Mivilin is handled; other subjects and
		// events go only to the base.
		if(aSubject == m_Mivilin && (int)aArgs == (int)TrampolineMivilin.eNotifyEvents.FLIP_STARTED) // Event flip
		{
			HandleMivilinFlip();
		}
	}
	
	private void HandleMivilinFlip()
	{
		foreach(var cloud in m_SpawnedClouds)
		{
			Collider cloudCollider = cloud.GetComponentInChildren<Collider>();
			
			if(cloudCollider.bounds.Contains(m_Mivilin.transform.position)) // Collision detected with mivilin.
			{
				cloud.GetComponentInChildren<BurstableCloud>().OnFlip(); // Trigger effects.	
			}
		}
	}
}
