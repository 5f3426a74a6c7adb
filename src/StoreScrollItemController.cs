using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Store scroll item controller.
/// </summary>
public class StoreScrollItemController : ScrollItemController
{
    /// <summary>
    /// List of packs to reorder.
    /// </summary>
    public List<PackController> OrderedPackList;

    /// <summary>
    /// Moves the pack with the given name to the first position.
    /// </summary>
    /// <param name="packName">Pack activity name.</param>
    public void ReOrderPacks(string packName)
    {
        // An empty name or empty list leaves the order unchanged.
        if (!string.IsNullOrEmpty(packName) && OrderedPackList.Count > 0)
        {
            PackController newPack = null;
            PackController oldPack = OrderedPackList[0];
            foreach (PackController item in OrderedPackList)
            {
                // Matches against the GameObject name, so scene object names must equal the pack
                // names passed in.
                if (item.name == packName)
                {
                    newPack = item;
                    break;
                }
            }
            // When no pack matches, nothing moves. If the match is already first, the swap is with
            // itself and changes nothing.
            if (newPack != null && oldPack != null)
            {
                SwitchPackPositions(newPack.gameObject, oldPack.gameObject);
                // The casts throw if any listed pack is not a CustomPackController.
                SwitchPackButtonPositions(((CustomPackController)newPack), ((CustomPackController)oldPack));
                // The old first pack takes the matched pack's slot, keeping the list in step with
                // the scene swap.
                int i = OrderedPackList.IndexOf(newPack);
                OrderedPackList[i] = oldPack;
                OrderedPackList[0] = newPack;
            }
        }
    }

    /// <summary>
    /// Order the controller for the mixed packs
    /// </summary>
    public void ReOrderActivePacks()
    {
        PackController[] orderedPacks = OrderedPackList.ToArray();

        for (int iPack = 0; iPack < orderedPacks.Length; iPack++)
        {
            PackController currentPack = orderedPacks[iPack];
            // The unlock-all pack is never moved, and only unlocked packs move back to make room
            // for locked ones.
            if (currentPack != null && !currentPack.name.Equals(PackDefinitionData.UNLOCK_ALL) && currentPack.Pack.IsUnlocked)
            {
                int nextPosition = GetNextLockedPackPosition(orderedPacks, iPack);
                if (nextPosition != -1)
                {
                    SwitchPackPositions(currentPack.gameObject, orderedPacks[nextPosition].gameObject);
                    orderedPacks[iPack] = orderedPacks[nextPosition];
                    orderedPacks[nextPosition] = currentPack;
                }
            }
        }
        // The list follows the scene's new order, so a later ReOrderPacks swaps with the pack now first.
        OrderedPackList = new List<PackController>(orderedPacks);
    }

    private int GetNextLockedPackPosition(PackController[] orderedPacks, int currentIndex)
    {
        int retVal = -1;

        // The search starts at currentIndex, but the caller only calls it with unlocked packs, so
        // that index itself never matches. The unlock-all pack is never a target, so it never moves.
        for (int iOrder = currentIndex; iOrder < orderedPacks.Length; iOrder++)
        {
            if (!orderedPacks[iOrder].Pack.IsUnlocked && !orderedPacks[iOrder].name.Equals(PackDefinitionData.UNLOCK_ALL))
            {
                return iOrder;
            }
        }
        // -1 means no locked pack remains after this index, and no swap is done.
        return retVal;
    }

    private void SwitchPackPositions(GameObject pack1, GameObject pack2)
    {
        // The position is copied before the parents change, because pack1's position is
        // overwritten below.
        Vector3 posBkp = new Vector3(pack1.transform.position.x, pack1.transform.position.y, pack1.transform.position.z);
        Transform parent1 = pack1.gameObject.transform.parent;
        Transform parent2 = pack2.gameObject.transform.parent;

        //Switch pack objects position in the hierarchy
        pack1.gameObject.transform.parent = parent2;
        // Parents are swapped before the positions; reparenting with this setter keeps world
        // positions, so the explicit moves decide the final placement.
        pack2.gameObject.transform.parent = parent1;

        //Update packs objects location
        pack1.transform.position = new Vector3(pack2.transform.position.x, pack2.transform.position.y, pack2.transform.position.z);
        pack2.transform.position = new Vector3(posBkp.x, posBkp.y, posBkp.z);
    }

    private void SwitchPackButtonPositions(CustomPackController pack1, CustomPackController pack2)
    {
        // The buttons are flipped only when the two packs had their buttons on different sides, so
        // each keeps the side of the slot it moves into.
        if (pack1.m_ButtonOnLeft != pack2.m_ButtonOnLeft)
        {
            pack1.SwapButton();
            pack2.SwapButton();
        }
    }
}
