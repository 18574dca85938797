/*
 * A display-only hotbar slot: clicks do nothing and Interactable is false. It belongs to
 * HotbarInventoryManager.slots while it exists. It takes the manager's override sprite, so
 * HotbarInventoryManager.instance must already be set when Start runs.
 */
using System;
using System.Collections.Generic;
using Qublock.Core;
using UnityEngine;
using UnityEngine.UI;

public class HotbarInventorySlot : InventorySlot
{
    public override Action<InventorySlot, bool> onSlotClick => (slot, leftClicked) => 
    {
        return;
    };

    public override bool Interactable => false;

    void Start()
    {
        HotbarInventoryManager.slots.Add(this);
        GetComponent<Image>().sprite = HotbarInventoryManager.instance.overrideSlotTexture;
    }

    void OnDestroy()
    {
        HotbarInventoryManager.slots.Remove(this);
    }
}
