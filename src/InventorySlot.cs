/*
 * A clickable slot component. If Interactable, a click calls onSlotClick with whether it was the
 * left button, and by default this goes to the manager's OnSlotClicked. Render shows the amount,
 * or nothing when empty, on the object's Text, and then runs the overridable OnRender.
 */
using System;
using Qublock.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InventorySlot : MonoBehaviour, IPointerClickHandler
{
    public InventoryManager manager;
    public ItemBase data;

    public virtual Action<InventorySlot, bool> onSlotClick => (slot, leftClicked) => manager.OnSlotClicked(slot, leftClicked);
    public virtual bool Interactable => true;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Interactable == false) return;
        // Any button other than left counts as a right click.
        onSlotClick(this, eventData.button == PointerEventData.InputButton.Left);
    }

    public void Render()
    {
        GetComponent<Text>().text = data == null ? "" : data.amount.ToString();
        OnRender();
    }

    public virtual void OnRender()
    {
    }
}
