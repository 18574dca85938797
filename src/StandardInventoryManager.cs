/*
 * Runs the player's 8×5 inventory grid and converts its contents to and from bytes. The layout has
 * three rows of 'S' slots, a blank spacer row, and an 'L' row whose slots mirror the hotbar.
 * GetData writes each slot in order as a 2-byte length followed by that item's serialized bytes,
 * then GZip-compresses the result. SetData reverses this, fills slots from index 0, and renders
 * once at the end.
 */
using System;
using System.Collections.Generic;
using Qublock.Core;
using UnityEngine;

public class StandardInventoryManager : InventoryManager
{
    public static StandardInventoryManager instance;

    public override Inventory inventory => new Inventory
    {
        spacing = new Vector2(4, 4),
        slotSize = new Vector2(32, 32),
        gridSize = new Vector2(8, 5),
        textureSize = new Vector2(30, 30),
        fontSize = 10,
        fontAlignment = TextAnchor.LowerRight,
        slots = new char[]
            {
                'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S',
                'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S',
                'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S',
                ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ',
                'L', 'L', 'L', 'L', 'L', 'L', 'L', 'L',
            },
    };

    public override void SetSlotTypes()
    {
        // Only 'L' is mapped here; those slots push their items into the hotbar when rendered.
        AddSlot('L', typeof(StandardLowerInventorySlot));
    }  

    public override void OnInventoryClose()
    {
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

    public byte[] GetData()
    {
        List<byte> output = new List<byte>();
        for (int i = 0; i < GetSlotCount(); i++)
        {
            byte[] value = new byte[0];
            if (GetSlot(i).data != null)
            {
                value = GetSlot(i).data.Serialize();
            }
            // BitConverter uses the machine's byte order. A 5-byte item becomes 2 length bytes
            // plus 5, and an empty slot becomes just 2 zero bytes.
            byte[] length = BitConverter.GetBytes((ushort)value.Length);
            for (int l = 0; l < length.Length; l++) output.Add(length[l]);
            for (int c = 0; c < value.Length; c++) output.Add(value[c]);
        }
        return Bratevan.Compression.GZipCompression.Compress(output.ToArray());
    }
    public void SetData(byte[] data)
    {
        data = Bratevan.Compression.GZipCompression.Decompress(data);
        int pointer = 0;
        int slotId = 0;
        // Each record fills the next slot, so the order of records is the slot index.
        while (pointer < data.Length)
        {
            ushort length = BitConverter.ToUInt16(data, pointer);
            pointer += 2;
            byte[] value = new byte[length];
            Buffer.BlockCopy(data, pointer, value, 0, length);
            pointer += length;
            ItemBase item = new ItemBase();
            // A zero-length record restores an empty slot as null rather than a blank item.
            if (value.Length == 0) item = null;
            else item.Deserialize(value);
            GetSlot(slotId).data = item;
            slotId++;
        }
        // Rendering once after every slot is set also refreshes the hotbar through the lower row.
        Render();
    }
}
