/*
 * An item stack of id, block flag and amount, written and read back as three int32s in that order,
 * with the flag stored as 1 or 0.
 */
using BlitzBit;

namespace Qublock.Core;

public class ItemBase
{
    public int Id;
    public bool IsBlock;
    public int amount;

    public byte[] Serialize()
    {
        BlitPacket packet = new BlitPacket();
        packet.Add(Id);
        packet.Add(IsBlock == true ? 1 : 0);
        packet.Add(amount);
        return packet.ToArray();
    }
    public void Deserialize(byte[] data)
    {
        BlitPacket packet = new BlitPacket(data);
        Id = packet.GetInt32();
        IsBlock = packet.GetInt32() == 1;
        amount = packet.GetInt32();
    }
}
