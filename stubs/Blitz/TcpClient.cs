// Stand-in for the Blitz network library's TCP client. A frame is int32 id, int32 length, payload.
using System;
using System.IO;

namespace Blitz;

public class TcpClient : Client
{
    System.Net.Sockets.TcpClient socket;
    BinaryWriter writer;

    public bool Connect(string host, int port)
    {
        try
        {
            socket = new System.Net.Sockets.TcpClient(host, port);
        }
        catch (Exception)
        {
            return false;
        }
        writer = new BinaryWriter(socket.GetStream());
        BinaryReader reader = new BinaryReader(socket.GetStream());
        Receive(() => (reader.ReadInt32(), reader.ReadBytes(reader.ReadInt32())));
        return true;
    }

    public void Send(int id, byte[] data)
    {
        if (writer == null) return;
        lock (writer)
        {
            writer.Write(id);
            writer.Write(data.Length);
            writer.Write(data);
        }
    }

    public void Disconnect()
    {
        socket?.Close();
    }
}
