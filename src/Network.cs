/*
 * Holds the shared TCP and UDP clients. Setup creates them, and Start connects both to the address
 * and ports in Config.Runtime.Values, so Start must follow Setup. Running reflects only whether
 * the TCP connect succeeded.
 */
using Blitz;

public static class Network
{
    public static TcpClient tcpClient;
    public static UdpClient udpClient;
    public static bool Running;

    public static void Setup()
    {
        tcpClient = new TcpClient();
        udpClient = new UdpClient();
    }

    public static void Start()
    {
        Running = tcpClient.Connect(Config.Runtime.Values.ServerAddress, Config.Runtime.Values.ServerTcpPort);
        udpClient.Connect(Config.Runtime.Values.ServerAddress, Config.Runtime.Values.ServerUdpPort);
    }

    public static void Stop()
    {
        tcpClient?.Disconnect();
        udpClient?.Disconnect();
        Running = false;
    }
}
