/*
 * Setup adds two TCP handlers: one sets the player's position from three int32s, and the other
 * passes the raw payload to the backpack's SetData. It must follow Network.Setup, and PlayerRef
 * must be set before a position arrives.
 */
using BlitzBit;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static PlayerManager instance;

    void Awake()
    {
        instance = this;
    }

    public void Setup()
    {
        // 1: spawn position; 2: backpack contents.
        Network.tcpClient.AddPacket(1, delegate (byte[] data)
        {
            BlitPacket packet = new BlitPacket(data);
            PlayerRef.transform.position = new Vector3(packet.GetInt32(), packet.GetInt32(), packet.GetInt32());
        });
        Network.tcpClient.AddPacket(2, delegate (byte[] data)
        {
            StandardInventoryManager.instance.SetData(data);
        });
    }
}
