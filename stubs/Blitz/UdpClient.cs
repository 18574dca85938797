// Stand-in for the Blitz network library's UDP client. A datagram is int32 id, then the payload.
using System;
using System.Net;

namespace Blitz;

public class UdpClient : Client
{
    System.Net.Sockets.UdpClient socket;

    public bool Connect(string host, int port)
    {
        try
        {
            socket = new System.Net.Sockets.UdpClient(host, port);
        }
        catch (Exception)
        {
            return false;
        }
        IPEndPoint from = null;
        Receive(() =>
        {
            byte[] datagram = socket.Receive(ref from);
            return (BitConverter.ToInt32(datagram), datagram[4..]);
        });
        return true;
    }

    public void Send(int id, byte[] data)
    {
        socket.Send([.. BitConverter.GetBytes(id), .. data]);
    }

    public void Disconnect()
    {
        socket?.Close();
    }
}
