using System;
using UnityEngine;

/// <summary>
/// Store anchor class.
/// Used by DynamicStoreItem 3D models positioning
/// </summary>
public class StoreAnchor : MonoBehaviour
{
    /// <summary>
    /// Object to attach to this anchor
    /// </summary>
    protected GameObject m_LinkedObject;

    /// <summary>
    /// Sets the linked object.
    /// </summary>
    /// <param name="go">Object linked to this gameobject</param>
    public void SetLinkedObject(GameObject go)
    {
        m_LinkedObject = go;
    }

    /// <summary>
    /// Changes the 3D Position and scale of the linked object to match this anchor
    /// </summary>
    public void PlaceItem()
    {
        // m_LinkedObject must be set first through SetLinkedObject. Position is copied in world
        // space but scale as local scale.
        m_LinkedObject.transform.position = this.transform.position;
        m_LinkedObject.transform.localScale = this.transform.localScale;
    }
}
