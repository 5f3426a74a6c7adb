/*
 * Spawns falling bonus leaves along a bezier curve and turns taps on them into boost values for
 * its own observers. Setting IsStarted to true starts a 0.5 s spawn timer and a 3 s hint timer.
 * Both restart themselves from the callbacks set in Start. Update ticks both timers and despawns
 * fallen leaves only while the manager is started and the game is not paused. A tapped leaf
 * notifies this manager, which forwards the leaf's boost, plays a voice line, removes the leaf and
 * restarts the hint countdown. The hint flag is consumed by the next good leaf spawned.
 */
using UnityEngine;
using System.Collections.Generic;
using LandanoStudios.Extensions;

public class BonusManager : SubjectObserver
{
	private const float SPAWN_DELAY = 0.5f;
	private const float BOTTOM_DESPAWN_POSITION = -400f;
	private const float SPAWN_ZONE_SIZE_PERCENT = 0.4f;
	private const float GOOD_LEAF_PERCENT = 0.8f;
	private const float BOOST_LEVEL = 0.5f;
	private const float HINT_SPAWN_DELAY = 3f;

    public MivilinHurdleContext       m_MivilinContext;  
	public CubicBezier m_SpawnZone;

	[SerializeField]
	private GameObject m_LeafPrefab;

	private bool m_IsStarted;
	private bool m_PlayHint = false;

	private List<BonusLeaf> m_SpawnedLeaves = new List<BonusLeaf>();

	private Timer m_SpawnLeavesTimer = new Timer(SPAWN_DELAY);
	private Timer m_HintTimer = new Timer(HINT_SPAWN_DELAY);

	public bool IsStarted
	{
		set
		{
			m_IsStarted = value;

			if (m_IsStarted)
			{
				m_SpawnLeavesTimer.Start();
				m_PlayHint = true;
				m_HintTimer.Start();
			}
			else
			{
				// Only the spawn timer is stopped; the hint timer is simply no longer ticked,
				// because Update checks m_IsStarted.
				m_SpawnLeavesTimer.Stop();
			}
		}

		get
		{
			return m_IsStarted;
		}
	}

	protected override void Start()
	{
		base.Start();
		m_SpawnLeavesTimer.IsHandlingPauseManager = true;

		m_SpawnLeavesTimer.m_OnDone = delegate()
		{
			CreateLeaf();
			m_SpawnLeavesTimer.Start();
		};

		m_HintTimer.m_OnDone = delegate() 
		{
			m_PlayHint = true;
			m_HintTimer.Start();
		};
	}

	private void Update()
	{
		if(m_IsStarted && !PauseManager.Instance.IsPaused)
		{
			UpdateLeafs();
			m_SpawnLeavesTimer.Update();
			m_HintTimer.Update();
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		if(m_SpawnedLeaves != null)
		{
			// The loop runs backward because RemoveLeaf takes each leaf out of the list while it
			// is being walked.
			for(int i = m_SpawnedLeaves.Count - 1; i >= 0; i--)
			{
				BonusLeaf leaf = m_SpawnedLeaves[i];
				RemoveLeaf(leaf);
			}
		}
	}

	public override void OnNotify(ISubject subject, object args)
	{
		base.OnNotify(subject, args);

		if (subject is BonusLeaf)
		{
			HandleLeafTapped((BonusLeaf)subject);
		}
	}

	private void HandleLeafTapped(BonusLeaf leaf)
	{
		// Restarting here means the next hint comes a full 3 s after the last tap.
		m_HintTimer.Start();
		NotifyObservers(leaf.m_BoostLevel);
		if (leaf.m_BoostLevel > 0f)
		{
			VOController.Instance.PlayShuffledVO(VOConstants.TAP_GREEN_LEAF);
		}
		else
		{
			VOController.Instance.PlayShuffledVO(VOConstants.TAP_RED_LEAF);
		}
		RemoveLeaf(leaf);
	}

	private void UpdateLeafs()
	{
		// The loop runs backward so that removing leaves during the walk does not skip any
		// entries.
		for(int i = m_SpawnedLeaves.Count - 1; i >= 0; i--)
		{
			BonusLeaf leaf = m_SpawnedLeaves[i];

			if(leaf.transform.position.y < BOTTOM_DESPAWN_POSITION)
			{
				RemoveLeaf(leaf);
			}
		}
	}

	private void RemoveLeaf(BonusLeaf leaf)
	{
		// Unregistering before Destroy stops the leaf from notifying the manager after it has left
		// the list.
		leaf.UnregisterObserver(this);
		m_SpawnedLeaves.Remove(leaf);
		Destroy(leaf.gameObject);
	}

	private void CreateLeaf()
	{
		float randomVariance = 0.2f;
		// The spawn point moves along the curve with the runner's speed. At velocity.x 4,
		// speedRatio is 0.5, so the sample is drawn from 0.3 to 0.7. At 0 it is drawn from 0 to
		// 0.4, and at 8 or more from 0.6 to 1.0.
		float speedRatio = m_MivilinContext.PhysicData.velocity.x / 8f;
		speedRatio = Mathf.Clamp(speedRatio, 0f, 1f);
		float sampleStart = speedRatio * 0.6f + randomVariance;
		float minSample = sampleStart - randomVariance;
		float maxSample = sampleStart + randomVariance;
		float sample = Random.Range(minSample, maxSample);

		Vector3 leafPosition = m_SpawnZone.PositionOnBezier(sample);

		GameObject newLeaf = Instantiate(m_LeafPrefab) as GameObject;
		newLeaf.transform.parent = this.gameObject.transform;
		newLeaf.transform.position = leafPosition;
		newLeaf.transform.localPositionZ(0f);

		BonusLeaf leafScript = newLeaf.GetComponent<BonusLeaf>();

		// About 80% of leaves are good with boost +0.5. The rest are bad with boost -0.5.
		if (Random.Range(0f, 1f) < GOOD_LEAF_PERCENT)
		{
			leafScript.SetGoodColour();
			leafScript.m_BoostLevel = BOOST_LEVEL;
			// Play Hint animation
			if (m_PlayHint)
			{
				// Only one good leaf plays the hint each time m_PlayHint is set. Bad leaves leave
				// the flag pending.
				leafScript.PlayHintAnimation();
				m_PlayHint = false;
			}
		}
		else
		{
			leafScript.SetBadColour();
			leafScript.m_BoostLevel = -BOOST_LEVEL;
		}

		leafScript.RegisterObserver(this);
		m_SpawnedLeaves.Add(leafScript);
	}
}
