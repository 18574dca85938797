/*
 * Runs the game against a real server process. Local hosting launches the bundled server, loads a
 * world and stops the server when the scene clears. A refused connection leaves the loading screen
 * up, and a server started from the console pushes chat and chest contents. Server presence is
 * checked by process name, and waits use SceneTest.Until's real-time frame loop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Qublock.Core;
using Qublock.Data.Blocks;
using UnityEngine;
using Xunit;

public class ServerTests : SceneTest
{
    static bool ServerRuns()
    {
        // Any process whose name begins with migblock counts, including one this test did not
        // start.
        return Process.GetProcesses().Any(process => process.ProcessName.StartsWith("migblock"));
    }

    static bool Loaded()
    {
        return LoadingScreen.instance.loadingScreen.activeSelf == false;
    }

    [Fact]
    public void LocalHostingStartsTheServerLoadsTheWorldAndStopsIt()
    {
        // Overrides the constructor's default so Scene.Build launches the server itself.
        Config.Runtime.Values.LocalHosting = true;
        Config.Runtime.Values.WorldName = "Test";
        Scene.Build();
        string seen = "";
        Until(() =>
        {
            // Each new loading message is appended once, when the text changes, building the
            // sequence the next assert expects.
            if (seen.EndsWith(LoadingScreen.instance.loadingMessage.text) == false) seen += LoadingScreen.instance.loadingMessage.text;
            return Loaded();
        });
        Assert.Equal("Connecting to 'localhost'...Downloading Terrain...Simulating Chunks...", seen);
        // The server.conf written into the temp directory must end with the UDP port and the world
        // path Worlds/Test.
        Assert.EndsWith(Config.Runtime.Values.ServerUdpPort + "\nWORLD_NAME=Worlds/Test\n", File.ReadAllText("server.conf"));
        Vector3 feet = PlayerRef.transform.position;
        // The block at y 0 under the feet must be solid and the block at the feet must be open.
        // For feet.y 10.5, RoundToInt(10.0) checks layer 10.
        Assert.True(Argosy.Get(World.data[(int)feet.x, 0, (int)feet.z]).Solid);
        Assert.False(Argosy.Get(World.data[(int)feet.x, Mathf.RoundToInt(feet.y - 0.5f), (int)feet.z]).Solid);
        // Start is not called here, so these items must come from the server's saved inventory.
        Assert.Equal("1x20 1x5", Program.Item(StandardInventoryManager.instance.GetSlot(0)) + " " + Program.Item(HotbarInventoryManager.slots[0]));
        Assert.True(ServerRuns());
        // Destroying the scene is expected to stop the server process, which Until then waits for.
        Engine.Clear();
        Until(() => ServerRuns() == false);
        // A server that exits before it is ready must not hang the game.
        Directory.CreateDirectory("InternalServer");
        // A script that exits at once stands in for a server that dies before it is ready; the
        // frame below must still return within 5 seconds.
        File.WriteAllText("InternalServer/migblock-server.x86_64", "#!/bin/sh\n");
        Scene.Build();
        Application.streamingAssetsPath = Environment.CurrentDirectory + "/Data/Assets";
        Assert.True(System.Threading.Tasks.Task.Run(Engine.Frame).Wait(5000));
    }

    [Fact]
    public void FailedConnectionKeepsTheLoadingScreen()
    {
        // Nothing listens on the free port, so the connection fails.
        Start(false);
        Assert.False(Loaded());
        Assert.Equal("Connecting to 'localhost'...", LoadingScreen.instance.loadingMessage.text);
        // No tick manager may exist while the game is still on the loading screen.
        Assert.Null(UnityEngine.Object.FindObjectOfType<GameTickManager>());
    }

    [Fact]
    public void ConsoleServerSendsChatAndKeepsChests()
    {
        // Points the console server at the game's configured TCP port, with a separate free UDP
        // port.
        File.WriteAllLines("server.conf", new[] { "HOST_ADDRESS=127.0.0.1", "HOST_TCP_PORT=" + Config.Runtime.Values.ServerTcpPort, "HOST_UDP_PORT=" + FreePort(), "WORLD_NAME=Test" });
        using Process server = Process.Start(new ProcessStartInfo(AppContext.BaseDirectory + "InternalServer/migblock-server.x86_64", "--console") { RedirectStandardInput = true });
        // Waits for the server to create an init file in the working directory before the scene
        // connects.
        Until(() => File.Exists("init"));
        Scene.Build();
        Until(Loaded);
        server.StandardInput.WriteLine("say hello there");
        // The chat must show exactly the said text, as one line.
        Until(() => ChatManager.instance.chatText.text == "hello there\n");
        for (int open = 0; open < 2; open++)
        {
            server.StandardInput.WriteLine("chest 4 5 6");
            Until(() => InventoryMenuController.menuActive);
            ChestInventoryManager chest = ChestInventoryManager.instance;
            // The first opening expects the 1x20 in slot 24 and slot 5 empty. The clicks move it
            // to slot 5, and the second opening must find it there, so the server kept the chest.
            Assert.Equal(open == 0 ? "- 1x20" : "1x20 -", Program.Item(chest.GetSlot(5)) + " " + Program.Item(chest.GetSlot(24)));
            chest.OnSlotClicked(chest.GetSlot(24), true);
            chest.OnSlotClicked(chest.GetSlot(5), true);
            // Escape closes the chest menu before the next command reopens it.
            Press(KeyCode.Escape);
            // The contents reach the server on the game's connection, the next command on another.
            Thread.Sleep(300);
        }
        // The server runs with --console and does not stop by itself, so the test kills it.
        server.Kill();
    }
}
