/*
 * Prepares the archery scene on load. It decides whether hints play, enlarges and repositions
 * Mivilin and the target on small screens, and marks itself done within OnBegin.
 */
using UnityEngine;

public class ArcheryLoadingState : ArcheryState {

    public static readonly Vector3 m_PhoneMivilinPosition = new Vector3(-302,-293,-1);
    public static readonly Vector3 m_PhoneMivilinScale = new Vector3(2,2,1);
    public static readonly Vector3 m_PhoneTargetScale = new Vector3(1.5f,1.5f,1);

    public override void OnBegin ()
    {
        base.OnBegin ();

        // Hints are on only while the next trophy still to earn is bronze.
        m_ArcheryContext.PlayHints = TrophiesConfig.Instance.GetNextTrophy (ActivityManager.Instance.CurrentActivity) == GameEnums.eTrophy.BRONZE;

        // Devices of 5 inches or less get a larger Mivilin and target, moved into place; bigger
        // screens keep the scene layout.
        if (HardwareManager.Instance.GetDeviceScreenSize () <= 5.0f) {
            m_ArcheryContext.m_MivilinGlobalContainer.localPosition = m_PhoneMivilinPosition;
            m_ArcheryContext.m_MivilinGlobalContainer.localScale = m_PhoneMivilinScale;
            m_ArcheryContext.m_Target.transform.localScale = m_PhoneTargetScale;
        }
        // Done inside OnBegin, so UpdateState adds no work here.
        m_IsDone = true;
    }
    
    public override void OnEnd ()
    {
        base.OnEnd ();
    }
    
    public override void UpdateState ()
    {
        base.UpdateState ();
    }

    public override string GetNextStateId()
    {
        // Names no successor state.
        return null;
    }

}
