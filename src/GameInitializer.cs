/*
 * Starts a play session in two phases and tears it down on destroy. Phase one sets up music,
 * settings, networking, skins, players, world events, the clock, packet handlers and the entity
 * managers. It also starts a local server when hosting and shows the "Connecting" screen. Phase
 * two runs 0.32 s later; it connects and, on success, starts chunk loading and adds the
 * GameTickManager that runs network callbacks each frame. OnDestroy stops the server and network
 * and clears world and entity state.
 */
using Blitz;
using Drifture;
using UnityEngine;

public class GameInitializer : MonoBehaviour
{
    public void Start()
    {
        StartPhaseOne();
        // Invoke looks the method up by name, so renaming StartPhaseTwo breaks this call without a
        // compile error.
        Invoke("StartPhaseTwo", 0.32f);
    }
    public void StartPhaseOne()
    {
        MusicController.KillMenuMusic();
        SettingsLoader.instance.LoadSettings();
        Network.Setup();
        Skindex.Setup();
        PlayerManager.instance.Setup();
        WorldEvents.Setup();
        DayClock.instance.Setup();
        EventDump.Setup();
        DriftureInterface.ConfigureSubmanager();
        DriftureInterface.ConfigureDriftureManager();
        DriftureInterface.ConfigureEntityManager();
        // StartServer blocks until the server signals ready or exits, so the loading screen appears
        // only after that.
        if (Config.Runtime.Values.LocalHosting == true) BackgroundServerLoader.instance.StartServer();
        LoadingScreen.instance.Show("Connecting to '" + Config.Runtime.Values.ServerAddress + "'...");
    }

    public void StartPhaseTwo()
    {
        Network.Start();
        // On a failed connection, neither chunk loading nor the tick manager starts, so the
        // connecting screen stays up.
        if (Network.Running == false) return;
        LoadingScreen.instance.LoadChunks();
        gameObject.AddComponent<GameTickManager>();
    }

    public void OnDestroy()
    {
        if (Config.Runtime.Values.LocalHosting == true) BackgroundServerLoader.instance.StopServer();
        Network.Stop();
        Qublock.Core.World.Clear();
        Drifture.EntityManager.Clear();
        Drifture.Submanager.Clear();
    }
}
