/*
 * Base class for inventory screens. Start builds one slot object for each non-gap character of the
 * subclass layout, places it on a grid under rootObject using the slot class mapped to that
 * character, and then hides the root through a zero-delay Invoke. SetSlotTypes runs before any
 * slot is made, so subclasses register their types there. Clicks return through OnSlotClicked,
 * which moves items between a slot and the single held item. OnClose puts the held item into the
 * first empty slot before the subclass's close step.
 */
using System;
using System.Collections.Generic;
using Qublock.Core;
using UnityEngine;
using UnityEngine.UI;

public abstract class InventoryManager : MonoBehaviour
{
    public GameObject rootObject;
    public ItemBase held;

    List<InventorySlot> slots = new List<InventorySlot>();
    Dictionary<char, Type> slotTypes = new Dictionary<char, Type>();

    public abstract Inventory inventory { get; }
    public abstract void SetSlotTypes();
    public abstract void OnInventoryClose();
    public abstract void OnRender();
    public abstract void OnAwake();
    public abstract void OnStart();
    public virtual void OnLateStart()
    {
    }

    void Awake()
    {
        OnAwake();
    }

    void Start()
    {
        SetSlotTypes();
        Inventory layout = inventory;
        int columns = (int)layout.gridSize.x;
        for (int i = 0; i < layout.slots.Length; i++)
        {
            if (layout.slots[i] == ' ') continue;
            GameObject slotObject = new GameObject("Slot " + i);
            slotObject.transform.parent = rootObject.transform;
            // Columns run right and rows run down. In the chest layout (8 columns, size 32,
            // spacing 4), i = 10 is column 2, row 1, at offset (72, -36, 0).
            slotObject.transform.position = rootObject.transform.position
                + new Vector3((i % columns) * (layout.slotSize.x + layout.spacing.x), -(i / columns) * (layout.slotSize.y + layout.spacing.y), 0);
            slotObject.AddComponent<Image>();
            Text text = slotObject.AddComponent<Text>();
            text.fontSize = layout.fontSize;
            text.alignment = layout.fontAlignment;
            // A character with no registered type gets a plain InventorySlot.
            Type type = slotTypes.ContainsKey(layout.slots[i]) ? slotTypes[layout.slots[i]] : typeof(InventorySlot);
            InventorySlot slot = (InventorySlot)slotObject.AddComponent(type);
            slot.manager = this;
            // The list skips gaps, so a slot's index can differ from its layout index; in the
            // chest, layout 32 is slot 24.
            slots.Add(slot);
        }
        OnStart();
        // The root is hidden once the slots have started.
        Invoke("LateStart", 0f);
    }

    void LateStart()
    {
        rootObject.SetActive(false);
        OnLateStart();
    }

    public void AddSlot(char slotChar, Type slotType)
    {
        slotTypes[slotChar] = slotType;
    }

    public void Focus()
    {
        Render();
    }

    public void OnClose()
    {
        // The first empty slot is taken in list order. If no slot is empty, the item stays held.
        InventorySlot empty = slots.Find(slot => slot.data == null);
        if (held != null && empty != null)
        {
            empty.data = held;
            held = null;
            Render();
        }
        OnInventoryClose();
    }

    public void Render()
    {
        foreach (InventorySlot slot in slots) slot.Render();
        OnRender();
    }

    public InventorySlot GetSlot(int index)
    {
        return slots[index];
    }
    public int GetSlotCount()
    {
        return slots.Count;
    }

    // Left: swap held and slot, or stack the same id. Right: take half (rounded up), or put one down.
    public void OnSlotClicked(InventorySlot slot, bool leftClicked)
    {
        if (leftClicked == true)
        {
            // Stacks of the same id merge, and no cap is applied here.
            if (held != null && slot.data != null && held.Id == slot.data.Id)
            {
                slot.data.amount += held.amount;
                held = null;
            }
            else
            {
                ItemBase swap = slot.data;
                slot.data = held;
                held = swap;
            }
        }
        else if (held == null)
        {
            // With an empty hand, a right click takes half rounded up: 5 leaves 2 in the slot and
            // 3 held, and 1 leaves the slot empty.
            held = slot.data == null ? null : Copy(slot.data, (slot.data.amount + 1) / 2);
            if (held != null) slot.data.amount -= held.amount;
            // A null slot gives a null amount, which is not 0, so an empty slot stays untouched.
            if (slot.data?.amount == 0) slot.data = null;
        }
        else if (slot.data == null || slot.data.Id == held.Id)
        {
            // A right click while holding puts one item into an empty or same-id slot, creating a
            // copy at 0 that becomes 1. On a different id nothing moves, but Render still runs.
            if (slot.data == null) slot.data = Copy(held, 0);
            slot.data.amount++;
            held.amount--;
            if (held.amount == 0) held = null;
        }
        Render();
    }

    ItemBase Copy(ItemBase item, int amount)
    {
        ItemBase copy = new ItemBase();
        // The serialize round trip gives a separate object with the same Id and IsBlock, so
        // changing its amount leaves the source alone.
        copy.Deserialize(item.Serialize());
        copy.amount = amount;
        return copy;
    }
}
