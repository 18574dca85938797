// Stand-in for the Blitz network library: packets are received in the background and handed to their
// callbacks by RunCallBacks.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Blitz;

public abstract class Client
{
    Dictionary<int, Action<byte[]>> callbacks = new Dictionary<int, Action<byte[]>>();
    ConcurrentQueue<(int id, byte[] data)> received = new ConcurrentQueue<(int id, byte[] data)>();

    public void AddPacket(int id, Action<byte[]> callback)
    {
        callbacks[id] = callback;
    }

    public void RunCallBacks()
    {
        while (received.TryDequeue(out var packet))
        {
            if (callbacks.ContainsKey(packet.id) == true) callbacks[packet.id](packet.data);
        }
    }

    protected void Receive(Func<(int id, byte[] data)> read)
    {
        new Thread(() =>
        {
            try
            {
                while (true) received.Enqueue(read());
            }
            catch (Exception)
            {
            }
        }) { IsBackground = true }.Start();
    }
}
