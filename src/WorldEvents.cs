/*
 * Setup adds the TCP handler that stores each received block array in World.chunks under its chunk
 * coordinates, replacing any earlier one. It must follow Network.Setup.
 */
using BlitzBit;
using Qublock.Core;

public static class WorldEvents
{
    public static void Setup()
    {
        // Packet 3: chunk position, then its block ids.
        Network.tcpClient.AddPacket(3, delegate (byte[] data)
        {
            BlitPacket packet = new BlitPacket(data);
            int x = packet.GetInt32();
            int y = packet.GetInt32();
            int z = packet.GetInt32();
            World.chunks[(x, y, z)] = packet.GetByteArray();
        });
    }
}
