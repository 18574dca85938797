// Stand-in for the game's server, another program: serves one client at a time the spawn, backpack,
// chunks and chests. With --console it reads `say TEXT` and `chest X Y Z`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BlitzBit;

public static class Server
{
    static Dictionary<string, byte[]> chests = new Dictionary<string, byte[]>();
    static BinaryWriter client;

    public static void Main(string[] args)
    {
        Dictionary<string, string> conf = File.ReadAllLines("server.conf").Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
        IPAddress address = IPAddress.Parse(conf["HOST_ADDRESS"]);
        TcpListener listener = new TcpListener(address, int.Parse(conf["HOST_TCP_PORT"]));
        listener.Start();
        UdpClient udp = new UdpClient(new IPEndPoint(address, int.Parse(conf["HOST_UDP_PORT"])));
        Console.WriteLine("Serving " + conf["WORLD_NAME"]);
        File.WriteAllText("init", "");
        if (args.Contains("--console")) new Thread(ReadConsole).Start();
        while (true) Serve(listener.AcceptTcpClient());
    }

    static void Serve(TcpClient tcp)
    {
        BinaryReader reader = new BinaryReader(tcp.GetStream());
        lock (chests) client = new BinaryWriter(tcp.GetStream());
        try
        {
            Send(1, Ints(0, 0, 0).ToArray());
            Send(2, Backpack());
            for (int i = 0; i < 27; i++)
            {
                // Ground (1) below y = 1, air above; x fastest.
                BlitPacket chunk = Ints(i % 3 - 1, i / 3 % 3 - 1, i / 9 - 1);
                chunk.Add(Enumerable.Range(0, 4096).Select(b => (byte)((i / 3 % 3 - 1) * 16 + b / 16 % 16 < 1 ? 1 : 0)).ToArray());
                Send(3, chunk.ToArray());
            }
            while (true)
            {
                int id = reader.ReadInt32();
                BlitPacket packet = new BlitPacket(reader.ReadBytes(reader.ReadInt32()));
                // 25: a chest's contents, sent when the client closes it.
                if (id == 25) lock (chests) chests[packet.GetInt32() + " " + packet.GetInt32() + " " + packet.GetInt32()] = packet.GetByteArray();
            }
        }
        catch (IOException)
        {
        }
        lock (chests) client = null;
    }

    static void ReadConsole()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ');
            BlitPacket packet = new BlitPacket();
            if (words[0] == "say")
            {
                packet.Add(line.Trim().Substring(3).Trim());
                Send(28, packet.ToArray());
            }
            else if (words[0] == "chest" && words.Length == 4)
            {
                packet = Ints(int.Parse(words[1]), int.Parse(words[2]), int.Parse(words[3]));
                // A new chest is empty.
                BlitPacket empty = new BlitPacket();
                for (int i = 0; i < 24; i++) empty.Add(new byte[0]);
                lock (chests) packet.Add(chests.GetValueOrDefault(string.Join(" ", words.Skip(1)), empty.ToArray()));
                Send(25, packet.ToArray());
            }
        }
    }

    static void Send(int id, byte[] data)
    {
        lock (chests)
        {
            if (client == null) return;
            client.Write(id);
            client.Write(data.Length);
            client.Write(data);
        }
    }

    static BlitPacket Ints(params int[] values)
    {
        BlitPacket packet = new BlitPacket();
        foreach (int value in values) packet.Add(value);
        return packet;
    }

    // Gzipped: a slot each, a 2-byte length and the item (int32 id, is block, amount).
    static byte[] Backpack()
    {
        List<byte> data = new List<byte>();
        for (int slot = 0; slot <= 24; slot++)
        {
            byte[] item = (slot == 0 ? Ints(1, 1, 20) : slot == 1 ? Ints(7, 0, 3) : slot == 24 ? Ints(1, 1, 5) : Ints()).ToArray();
            data.AddRange(BitConverter.GetBytes((ushort)item.Length));
            data.AddRange(item);
        }
        return Bratevan.Compression.GZipCompression.Compress(data.ToArray());
    }
}
