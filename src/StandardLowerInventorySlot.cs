/*
 * A lower-row slot of the standard inventory that mirrors its item into the hotbar. Each instance
 * takes a render index from a static counter in Start order and joins the static instances list.
 * When rendered, it copies its item into the hotbar slot at that index. Destroying any instance
 * resets the counter to 0, so a rebuilt inventory numbers its slots from 0 again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StandardLowerInventorySlot : InventorySlot
{
    public static List<StandardLowerInventorySlot> instances = new List<StandardLowerInventorySlot>();

    static int globalRenderIndex = 0;
    int renderIndex = 0;


    public override Action<InventorySlot, bool> onSlotClick => (slot, leftClicked) => manager.OnSlotClicked(this, leftClicked);

    void Start()
    {
        renderIndex = globalRenderIndex++;
        instances.Add(this);
    }
    void OnDestroy()
    {
        globalRenderIndex = 0;
        instances.Remove(this);
    }

    public override void OnRender()
    {
        // Skipped until hotbar slots have registered.
        if (HotbarInventoryManager.slots.Count == 0) return;
        // The same ItemBase reference is shared, so changes the hotbar makes to the amount affect
        // this slot's item.
        HotbarInventoryManager.slots[renderIndex].data = data;
        HotbarInventoryManager.slots[renderIndex].Render();
    }
}
