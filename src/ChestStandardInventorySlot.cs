/*
 * A player-inventory slot inside the chest screen that belongs to
 * ChestInventoryManager.standardSlots while it exists. It forwards clicks to its manager, passing
 * itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChestStandardInventorySlot : InventorySlot
{
    public override Action<InventorySlot, bool> onSlotClick => (slot, leftClicked) => manager.OnSlotClicked(this, leftClicked);

    void Start()
    {
        ChestInventoryManager.standardSlots.Add(this);
    }
    void OnDestroy()
    {
        ChestInventoryManager.standardSlots.Remove(this);
    }
}
