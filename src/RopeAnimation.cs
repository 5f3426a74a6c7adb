/*
 * Tilts every rope piece about z by one shared angle. MoveBy pushes the angle with the target's
 * displacement and stops swinging. StartSwing swings on from that tilt, while StartImpact swings
 * from rest at a given amplitude. Update advances the sine swing, writes the angle to every piece
 * and decays the amplitude, doing nothing while paused.
 */
using System.Collections.Generic;
using UnityEngine;

public class RopeAnimation : MonoBehaviour {
    private const float MAX_SWING_AMPLITUDE = 7.0f;
    private const float HOW_FAR_TO_REACH_FULL_AMPLITUDE = 400.0f;
    private const float SWING_SPEED = 500.0f;
    private const float SIN_CURVE_CLIMAX = 90.0f;
    private const float AMPLITUDE_DECREASE_SPEED = 5.0f;

    private bool m_IsSwinging = false;
    private float m_SwingSinValue = 0.0f;
    private float m_CurrentEulerAngle = 0.0f;

    [SerializeField]
    private AudioClip m_CowBellSwingShortSFX = null;

    [SerializeField]
    private AudioClip m_CowBellSwingLongSFX = null;

    public List<GameObject> m_RopePieces = new List<GameObject>();

    private float m_SwingAmplitude = MAX_SWING_AMPLITUDE;

    public void MoveBy(float delta) {
        // 400 units of movement give the full 7-degree tilt. For example, a delta of -40 subtracts
        // 0.7 degrees, and the result is clamped to ±7.
        m_CurrentEulerAngle += delta / HOW_FAR_TO_REACH_FULL_AMPLITUDE * MAX_SWING_AMPLITUDE;

        m_CurrentEulerAngle = Mathf.Clamp(m_CurrentEulerAngle, -MAX_SWING_AMPLITUDE, MAX_SWING_AMPLITUDE);

        m_IsSwinging = false;
    }

    /// <summary>
    /// Phase 0 starts the swing at the rest angle, heading positive.
    /// </summary>
    public void StartImpact(float amplitude) {
        m_IsSwinging = true;

        m_SwingAmplitude = amplitude;

        m_CurrentEulerAngle = 0;
        m_SwingSinValue = 0;
    }

    public void StartSwing() {
        // Starting the phase at ±90 degrees puts the swing at its peak, so it continues from the
        // current tilt without a jump. For example, a tilt of -5 gives amplitude 5 and phase -90,
        // and sin(-90°) × 5 = -5.
        m_SwingAmplitude = Mathf.Abs(m_CurrentEulerAngle);

        if (m_CurrentEulerAngle < 0) {
            m_SwingSinValue = 0 - SIN_CURVE_CLIMAX;
        } else {
            m_SwingSinValue = SIN_CURVE_CLIMAX;
        }

        if (m_SwingAmplitude > 3.0f) {
            AudioManager.Instance.PlaySFX(m_CowBellSwingLongSFX);
        } else {
            AudioManager.Instance.PlaySFX(m_CowBellSwingShortSFX);
        }
            
        m_IsSwinging = true;
    }

    public void Update() {
        if (PauseManager.Instance.IsPaused) { return; }

        if (m_IsSwinging) {
            // The phase advances 500 degrees per second, about 1.4 full swings per second.
            m_SwingSinValue += SWING_SPEED * Time.deltaTime;
            m_CurrentEulerAngle = Mathf.Sin(m_SwingSinValue * Mathf.Deg2Rad) * m_SwingAmplitude;
        }

        foreach (GameObject piece in m_RopePieces) {
            Vector3 rotation = piece.transform.localEulerAngles;
            rotation.z = m_CurrentEulerAngle;
            piece.transform.localEulerAngles = rotation;
        }

        if (m_IsSwinging) {
            // Decay is proportional to amplitude, so it slows as the swing shrinks: 5 degrees per
            // second at 7 degrees, and 2.5 at 3.5.
            m_SwingAmplitude -= AMPLITUDE_DECREASE_SPEED * (m_SwingAmplitude / MAX_SWING_AMPLITUDE) * Time.deltaTime;
            if (m_SwingAmplitude < 0) {
                m_SwingAmplitude = 0;
                m_CurrentEulerAngle = 0;
            }
        }
    }
}
