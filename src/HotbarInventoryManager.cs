/*
 * Runs the 8-slot, one-row hotbar and its selected slot. The selection moves with the bracket
 * keys, the scroll wheel or keys 1–8, and the highlight follows it. The hotbar slots mirror the
 * standard inventory's lower row: each lower slot copies its item into the hotbar slot with the
 * same index. Changes are therefore written to StandardLowerInventorySlot.instances and pushed
 * back through StandardInventoryManager.Render.
 */
using System.Collections.Generic;
using Qublock.Core;
using UnityEngine;

public class HotbarInventoryManager : InventoryManager
{
    /// <summary>
    /// Filled by HotbarInventorySlot.Start in the order slots start; a slot's position in this list
    /// is the index used for selection and mirroring.
    /// </summary>
    public static List<HotbarInventorySlot> slots = new List<HotbarInventorySlot>();

    public static HotbarInventoryManager instance;

    public Transform highlight;
    public Sprite overrideSlotTexture;

    int indexPointer = 0;

    /// <summary>
    /// Builds a new layout on each access: an 8×1 grid of 32-pixel slots, all of type 'H'.
    /// </summary>
    public override Inventory inventory => new Inventory
    {
        spacing = new Vector2(4, 4),
        slotSize = new Vector2(32, 32),
        gridSize = new Vector2(8, 1),
        textureSize = new Vector2(30, 30),
        fontSize = 10,
        fontAlignment = TextAnchor.LowerRight,
        slots = new char[]
            {
                'H', 'H', 'H', 'H', 'H', 'H', 'H', 'H'
            },
    };

    public override void SetSlotTypes()
    {
        AddSlot('H', typeof(HotbarInventorySlot));
    }

    public override void OnInventoryClose()
    {
        return;
    }

    public override void OnRender()
    {
        return;
    }

    public override void OnAwake()
    {
        instance = this;
    }
    public override void OnStart()
    {
        
    }
    public override void OnLateStart()
    {
        rootObject.SetActive(true);
        // RenderHighlight reads slots[indexPointer], which needs the slots to be registered. It is
        // therefore invoked after a delay rather than immediately.
        Invoke("RenderHighlight", 0.1f);
    }
    void Update()
    {
        // While the cursor is visible, for example in a menu or on the loading screen, hotbar
        // input is ignored.
        if (Cursor.visible == true) return;
        // Scrolling up or pressing '[' moves the selection left and wraps: from 0 it goes to -1,
        // then to Count-1, which is 7 with eight slots.
        if (Input.GetKeyDown(KeyCode.LeftBracket) || Input.GetAxis("Mouse ScrollWheel") > 0f)
        {
            indexPointer--;
            if (indexPointer < 0) indexPointer = slots.Count - 1;
            if (indexPointer > slots.Count - 1) indexPointer = 0;
            RenderHighlight();
        }
        else if (Input.GetKeyDown(KeyCode.RightBracket) || Input.GetAxis("Mouse ScrollWheel") < 0f)
        {
            // Moving right wraps the other way: from 7 it goes to 8, which exceeds Count-1 and
            // resets to 0.
            indexPointer++;
            if (indexPointer < 0) indexPointer = slots.Count - 1;
            if (indexPointer > slots.Count - 1) indexPointer = 0;
            RenderHighlight();
        }

        // Number keys select directly: Alpha1 gives index 0 and Alpha8 gives index 7.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            indexPointer = 0;
            RenderHighlight();
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            indexPointer = 1;
            RenderHighlight();
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            indexPointer = 2;
            RenderHighlight();
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            indexPointer = 3;
            RenderHighlight();
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            indexPointer = 4;
            RenderHighlight();
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            indexPointer = 5;
            RenderHighlight();
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            indexPointer = 6;
            RenderHighlight();
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            indexPointer = 7;
            RenderHighlight();
        }

        // Q drops the selected item in front of the head, launched along head.forward times 4, and
        // then empties the slot.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            EffectManager.SpawnFloatingItem(PlayerRef.head.position, GetSelected(), PlayerRef.head.forward * 4f, 2f);
            ClearSelected();
        }
    }

    void RenderHighlight()
    {
        highlight.transform.position = slots[indexPointer].gameObject.transform.position;
    }

    /// <summary>
    /// Returns -1 when the selected slot is empty or holds a non-block item; otherwise it returns
    /// the item's Id.
    /// </summary>
    public int GetPlacingId()
    {
        if (slots[indexPointer].data == null) return -1;
        if (slots[indexPointer].data.IsBlock == false) return -1;
        return slots[indexPointer].data.Id;
    }
    /// <summary>
    /// Use when a block has been placed.
    /// </summary>
    public void LowerSelected(int amount)
    {
        if (slots[indexPointer].data == null) return;
        if (slots[indexPointer].data.IsBlock == false) return;

        // This ItemBase is the same object the lower-row slot holds, assigned by reference in its
        // OnRender, so the lower row sees the decrease too. For example, amount 1 lowered by 1
        // gives 0, and the lower slot is cleared.
        slots[indexPointer].data.amount -= amount;
        if (slots[indexPointer].data.amount <= 0) StandardLowerInventorySlot.instances[indexPointer].data = null;
        // Re-rendering the standard inventory copies the lower row back into the hotbar.
        StandardInventoryManager.instance.Render();
    }
    /// <summary>
    /// Gets the selected ItemBase.
    /// </summary>
    public ItemBase GetSelected()
    {
        return slots[indexPointer].data;
    }
    public void ClearSelected()
    {
        // Clears the lower-row slot, not the hotbar slot; the following Render empties the hotbar
        // slot through the mirror.
        StandardLowerInventorySlot.instances[indexPointer].data = null;
        StandardInventoryManager.instance.Render();
    }
}
