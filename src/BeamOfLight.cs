/*
 * Starts each beam animation once, in random order, with a random 1 to 2 second gap between them.
 * Awake plays the first beam and arms a pause-aware timer whose completion plays the next. The
 * list is consumed as it goes, so the timer is not restarted once it is empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BeamOfLight : MonoBehaviour
{

	public List<Animation> m_BeamOfLights;

    private Timer m_StartAnimTimer;

    public void Awake()
    {
        m_StartAnimTimer = new Timer(0.0f);
        m_StartAnimTimer.IsHandlingPauseManager = true;
        m_StartAnimTimer.m_OnDone += StartNextBeamAnim;

        StartNextBeamAnim();
    }
    
    public void Update()
    {
        m_StartAnimTimer.Update();
    }
    
    public void OnDestroy()
    {
        m_StartAnimTimer.m_OnDone -= StartNextBeamAnim;
        m_StartAnimTimer = null;
    }

    private void StartNextBeamAnim()
    {
        if (m_BeamOfLights.Count > 0)
        {
            int randomIndex = Random.Range(0, m_BeamOfLights.Count);
            m_BeamOfLights[randomIndex].Play();
            // Removing the played beam ensures no beam plays twice.
            m_BeamOfLights.RemoveAt(randomIndex);
        }

        if (m_BeamOfLights.Count > 0)
        {
            m_StartAnimTimer.Start(Random.Range(1f, 2f));
        }
    }

}
