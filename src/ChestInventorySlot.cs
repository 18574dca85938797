/*
 * A chest-grid slot that belongs to ChestInventoryManager.chestSlots while it exists. It forwards
 * clicks to its manager, passing itself rather than the lambda's slot argument.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChestInventorySlot : InventorySlot
{
    public override Action<InventorySlot, bool> onSlotClick => (slot, leftClicked) => manager.OnSlotClicked(this, leftClicked);

    void Start()
    {
        ChestInventoryManager.chestSlots.Add(this);
    }
    void OnDestroy()
    {
        ChestInventoryManager.chestSlots.Remove(this);
    }
}
