/*
 * Base for the scene tests. Each test gets its own temp working directory, the Linux platform,
 * local hosting off and a free TCP port, and Dispose clears the engine so the next test starts
 * with no objects. Tests run one at a time because they share the static engine, config and
 * working directory.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Qublock.Core;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest : IDisposable
{
    public SceneTest()
    {
        // Settings and server files that tests write stay inside this directory.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Application.platform = RuntimePlatform.LinuxPlayer;
        Config.Runtime.Values.LocalHosting = false;
        Config.Runtime.Values.ServerAddress = "localhost";
        Config.Runtime.Values.ServerTcpPort = FreePort();
    }

    public void Dispose()
    {
        Engine.Clear();
    }

    // As after loading.
    public static void Start(bool loaded = true)
    {
        Scene.Build();
        // Thirty frames are half a second of game time at the default 1/60 step, so start-up
        // scripts and early invokes have run.
        for (int i = 0; i < 30; i++) Engine.Frame();
        if (loaded == false) return;
        LoadingScreen.instance.Hide();
        // Slot 24 becomes hotbar slot 0 in the HUD tests.
        Give(0, 1, 20);
        Give(24, 1, 5);
    }

    public static void Give(int slot, int id, int amount)
    {
        // Only id 1 is marked as a block. Render redraws the slot after its data is replaced.
        StandardInventoryManager.instance.GetSlot(slot).data = new ItemBase { Id = id, IsBlock = id == 1, amount = amount };
        StandardInventoryManager.instance.Render();
    }

    /// <summary>
    /// The key and scroll are queued, then one frame makes them visible to Input for that frame
    /// only.
    /// </summary>
    public static void Press(KeyCode key, float scroll = 0)
    {
        Engine.Press(key);
        Engine.Scroll(scroll);
        Engine.Frame();
    }

    // Runs frames in real time, for up to 15 seconds.
    public static void Until(Func<bool> condition)
    {
        // 1500 loops of 10 ms sleep come to about 15 s of real time, but only 25 s of game time
        // (1500/60). The final assert fails if the condition never held.
        for (int i = 0; i < 1500 && condition() == false; i++)
        {
            Engine.Frame();
            Thread.Sleep(10);
        }
        Assert.True(condition());
    }

    public static int FreePort()
    {
        // Port 0 lets the operating system pick a free loopback port; the listener is stopped at
        // once so the game can bind it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
