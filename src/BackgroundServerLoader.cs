/*
 * Launches a local game server next to the player build, gives it a config with random ports, and
 * then waits for it. StartServer resolves the executable, marks it executable on Linux, and writes
 * server.conf. It starts the process and blocks the calling thread until the server creates an
 * "init" file or exits. The process and the running flag are static and shared with StopServer.
 * StopServer kills and disposes the process; StartServer calls it first when a server is already
 * running.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

public class BackgroundServerLoader : MonoBehaviour
{
    public static BackgroundServerLoader instance;
    string execName_Linux = "InternalServer/migblock-server.x86_64";
    string execName_Win10 = "InternalServer/migblock-server.exe";
    static Process currentProcess;
    static bool running = false;

    void Awake()
    {
        instance = this;
    }
    
    public void StartServer()
    {
        // Restarting replaces the previous server instead of leaving two running.
        if (running == true) StopServer();
        string dataPath = "";
        string workingDir = "";
        // Get Executable
        // StreamingAssets Folder
        // GameName_Data/StreamingAssets
        string[] steps = Application.streamingAssetsPath.Replace('\\', '/').Split('/');
        string workDir = "";
        // Drops the last two path segments, such as "Game_Data/StreamingAssets". For
        // "/game/Game_Data/StreamingAssets" the split gives ["", "game", "Game_Data",
        // "StreamingAssets"], so the loop joins the first two into "/game/".
        for (int i = 0; i < (steps.Length - 2); i++) workDir += steps[i] + "/";

        if (Application.platform == RuntimePlatform.LinuxPlayer) // Linux
        {
            dataPath = workDir + execName_Linux;
            using Process chmod = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = "/bin/chmod",
                    Arguments = "755 \"" + dataPath.Replace("\"", "\\\"") + "\""
                }
            };
            // The chmod 755 must finish before the server is started, otherwise the executable may
            // lack permission to run.
            chmod.Start();
            chmod.WaitForExit();
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer) // WIN10
        {
            dataPath = workDir + execName_Win10;
        }
        else return;

        // Write Config
        if (File.Exists("init")) File.Delete("init");
        // Ports are picked at random in 1024..1999 and stored in runtime config so the client
        // connects to the same ports.
        int NewServerTcpPort = UnityEngine.Random.Range(1024,2000);
        int NewServerUdpPort = UnityEngine.Random.Range(1024,2000);
        // The chosen ports go into runtime config before server.conf is written, so the client and
        // the server read the same values.
        Config.Runtime.Values.ServerTcpPort = NewServerTcpPort;
        Config.Runtime.Values.ServerUdpPort = NewServerUdpPort;
        // Both "init" and server.conf are relative paths, so they live in the process's current
        // directory.
        File.WriteAllLines("server.conf", new string[]
            {
                "HOST_ADDRESS=0.0.0.0",
                "HOST_TCP_PORT=" + NewServerTcpPort,
                "HOST_UDP_PORT=" + NewServerUdpPort,
                "WORLD_NAME=Worlds/" + Config.Runtime.Values.WorldName
            }
        );

        // The stale "init" file was deleted above. That way the wait below ends only on a marker
        // from this launch, or when the process exits.
        Process serverProcess = new Process();
        UnityEngine.Debug.Log(Config.Runtime.Values.WorldName);
        serverProcess.StartInfo.FileName = dataPath;
        serverProcess.StartInfo.WorkingDirectory = workingDir;
        serverProcess.StartInfo.CreateNoWindow = true;
        serverProcess.StartInfo.UseShellExecute = false;
        serverProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        serverProcess.Start();
        while (File.Exists("init") == false && serverProcess.HasExited == false) Thread.Sleep(16);
        // currentProcess and running are set only after the wait, so StopServer does nothing until
        // this point is reached.
        currentProcess = serverProcess;
        running = true;
    }

    public void StopServer()
    {
        if (running == false) return;
        // Kill runs only on a live process; Dispose runs in both cases to release the handle.
        if (currentProcess.HasExited == false) currentProcess.Kill();
        currentProcess.Dispose();
        running = false;
    }
}
