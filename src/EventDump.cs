/*
 * Registers two TCP packet handlers on the network client. Packet 25 reads three Int32 block
 * coordinates and a byte array, opens the chest menu and loads that chest. Packet 28 reads one
 * string and appends it to chat.
 */
using System.Linq;
using BlitzBit;
using Qublock.Core;
using Qublock.Data.Blocks;
using UnityEngine;

public static class EventDump
{
    public static void Setup()
    {
         Network.tcpClient.AddPacket(25, delegate (byte[] data)
        {
            BlitPacket packet = new BlitPacket(data);
            // The fields must be read in the order they were written: x, y, z, then the chest's
            // byte array.
            int x = packet.GetInt32();
            int y = packet.GetInt32();
            int z = packet.GetInt32();
            // The chest menu is opened before Load fills it with the received contents.
            InventoryMenuController.instance.OpenMenu(InventoryType.Chest);
            ChestInventoryManager.instance.Load(x, y, z, packet.GetByteArray());
        });
        Network.tcpClient.AddPacket(28, delegate (byte[] data)
        {
            BlitPacket packet = new BlitPacket(data);
            ChatManager.Append(packet.GetString());
        });
    }
}
