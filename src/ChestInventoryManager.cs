/*
 * Runs the chest screen. Its layout is 24 chest slots, one empty row of 8, then 32 slots that
 * mirror the backpack. Load takes a chest's position and contents, fills the chest slots, and
 * copies the backpack's items into the lower slots. Closing copies the lower slots back into the
 * backpack manager by index. It then sends the position and the serialized chest contents over TCP
 * as packet 25.
 */
using System.Collections.Generic;
using BlitzBit;
using Qublock.Core;
using UnityEngine;

public class ChestInventoryManager : InventoryManager
{
    public static ChestInventoryManager instance;

    public static List<ChestInventorySlot> chestSlots = new List<ChestInventorySlot>();
    public static List<ChestStandardInventorySlot> standardSlots = new List<ChestStandardInventorySlot>();

    int chestX, chestY, chestZ;

    /// <summary>
    /// A new layout object is built on each read. With 8 columns, layout indices 0-23 fill rows
    /// 0-2, 24-31 are the gap row, and 32-63 fill rows 4-7.
    /// </summary>
    public override Inventory inventory => new Inventory
    {
        spacing = new Vector2(4, 4),
        slotSize = new Vector2(32, 32),
        gridSize = new Vector2(8, 8),
        textureSize = new Vector2(30, 30),
        fontSize = 10,
        fontAlignment = TextAnchor.LowerRight,
        slots = (new string('C', 24) + new string(' ', 8) + new string('S', 32)).ToCharArray(),
    };

    public override void SetSlotTypes()
    {
        AddSlot('C', typeof(ChestInventorySlot));
        AddSlot('S', typeof(ChestStandardInventorySlot));
    }

    public override void OnInventoryClose()
    {
        // Slot i of the lower block goes to backpack slot i. The same ItemBase references are
        // assigned, so items moved while the chest was open end up in the backpack.
        for (int i = 0; i < standardSlots.Count; i++) StandardInventoryManager.instance.GetSlot(i).data = standardSlots[i].data;
        StandardInventoryManager.instance.Render();
        BlitPacket packet = new BlitPacket();
        packet.Add(chestX);
        packet.Add(chestY);
        packet.Add(chestZ);
        // GetContents writes one byte array per chest slot, which is the same format Load reads,
        // so sent contents can be loaded back unchanged.
        packet.Add(GetContents());
        Network.tcpClient.Send(25, packet.ToArray());
    }

    public override void OnRender()
    {
    }

    public override void OnAwake()
    {
        instance = this;
    }
    public override void OnStart()
    {
    }

    // Contents: one byte array a chest slot, the item's Serialize() or empty.
    public void Load(int x, int y, int z, byte[] contents)
    {
        chestX = x;
        chestY = y;
        chestZ = z;
        BlitPacket packet = new BlitPacket(contents);
        foreach (ChestInventorySlot slot in chestSlots)
        {
            byte[] value = packet.GetByteArray();
            // The slot is cleared first, so an empty entry leaves it empty rather than keeping the
            // previous chest's item.
            slot.data = null;
            if (value.Length == 0) continue;
            slot.data = new ItemBase();
            slot.data.Deserialize(value);
        }
        // Lower slot i takes backpack slot i's item reference, and OnInventoryClose reverses this.
        for (int i = 0; i < standardSlots.Count; i++) standardSlots[i].data = StandardInventoryManager.instance.GetSlot(i).data;
        Render();
    }

    byte[] GetContents()
    {
        BlitPacket packet = new BlitPacket();
        foreach (ChestInventorySlot slot in chestSlots) packet.Add(slot.data == null ? new byte[0] : slot.data.Serialize());
        return packet.ToArray();
    }
}
