/*
 * Lays out a ramp by chaining copies of one template piece end to start. The template is moved so
 * its start anchor sits on m_StartPoint. Each clone is shifted so its start anchor meets the
 * previous piece's end anchor, and m_EndPoint is moved to the last piece's end anchor.
 */
using UnityEngine;

public class RampGenerator : MonoBehaviour
{
    private const int NUM_RAMP_PIECES = 35;

    public Transform m_StartPoint;
    public Transform m_EndPoint;

    [SerializeField]
    private RampPiece m_RampPiece;

    public void GenerateRamp()
    {

        m_RampPiece.transform.position += m_StartPoint.position - m_RampPiece.m_StartAnchor.position;

        RampPiece previousRampPiece = m_RampPiece;
        // Starting at 1 counts the template as the first piece, so the ramp has 35 pieces: the
        // template plus 34 clones.
        for (int i = 1; i < NUM_RAMP_PIECES; i++)
        {
            GameObject rampPieceClone = Instantiate(m_RampPiece.gameObject) as GameObject;
            // Clones share the template's parent, so they sit in the same hierarchy.
            rampPieceClone.transform.parent = m_RampPiece.gameObject.transform.parent;

            RampPiece currentRampPiece = rampPieceClone.GetComponent<RampPiece>();
            rampPieceClone.transform.position += previousRampPiece.m_EndAnchor.position - currentRampPiece.m_StartAnchor.position;

            previousRampPiece = currentRampPiece;

            if (i == NUM_RAMP_PIECES - 1)
            {
                m_EndPoint.position = currentRampPiece.m_EndAnchor.position;
            }
        }
    }
}
