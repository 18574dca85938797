/*
 * Links the entity library to the scene. UDP packet 4 stores a position under an entity id.
 * Simulate creates a GameObject the first time an id appears and moves each object to its latest
 * stored position.
 */
using BlitzBit;
using Drifture;
using UnityEngine;

public static class DriftureInterface
{
    public static void ConfigureSubmanager()
    {
        Submanager.Clear();
    }

    public static void ConfigureDriftureManager()
    {
        // Packet 4: an entity's id and position.
        Network.udpClient.AddPacket(4, delegate (byte[] data)
        {
            BlitPacket packet = new BlitPacket(data);
            // C# evaluates the index before the right-hand side, so the id is read first and then
            // x, y and z in order.
            EntityManager.positions[packet.GetInt32()] = new int[] { packet.GetInt32(), packet.GetInt32(), packet.GetInt32() };
        });
    }

    public static void ConfigureEntityManager()
    {
        EntityManager.Clear();
    }

    public static void Simulate()
    {
        foreach (var entity in EntityManager.positions)
        {
            if (Submanager.entities.ContainsKey(entity.Key) == false) Submanager.entities[entity.Key] = new GameObject("Entity " + entity.Key);
            ((GameObject)Submanager.entities[entity.Key]).transform.position = new Vector3(entity.Value[0], entity.Value[1], entity.Value[2]);
        }
    }
}
