/*
 * Applies the stored settings to the running scene: camera FOV, the frame-rate cap, chunk render
 * distance, fog, clouds, light limits, sun shadow placement and shadow resolution. The static
 * OnChange forwards to the current instance, and only while that instance is active. Each
 * Settings.Get result is cast by unboxing, so each stored value must already have exactly the cast
 * type. The GameTickManager in this file runs network callbacks and a simulation step every frame.
 */
using Qublock.Rendering;
using UnityEngine;

public class SettingsLoader : MonoBehaviour
{
    public static SettingsLoader instance;

    /// <summary>
    /// Set false on destroy, so a leftover static instance reference no longer applies settings.
    /// </summary>
    bool activeInScene;

    public GameObject cloudObject;
    public Transform welkienAxis;
    public Light sunLight;

    void Awake()
    {
        instance = this;
        activeInScene = true;
    } 
    void OnDestroy()
    {
        activeInScene = false;
    }
  

    public void _OnChange()
    {
        if (activeInScene == false) return;
        LoadSettings();
    }
    /// <summary>
    /// Static entry point for callers with no reference; it does nothing before any instance has
    /// awoken.
    /// </summary>
    public static void OnChange()
    {
        if (instance == null) return;
        instance._OnChange();
    }

    /// <summary>
    /// Loads settings.
    /// </summary>
    public void LoadSettings()
    {
        // Found by scene search on each call, so the controller must exist whenever settings load.
        FindObjectOfType<FirstPersonPlayerController>().SetFieldOfView((float)Settings.Get("Camera FOV", 70f));

        Application.targetFrameRate = (int)Settings.Get("Max FPS", 500);

        // RENDERING
        CubicChunkLoader chunkLoader = FindObjectOfType<CubicChunkLoader>();
        // Chunk positions are regenerated only when the distance actually changed, not on every
        // settings load.
        if (chunkLoader.renderDistance != (int)Settings.Get("Render Distance", Config.Prefix.DefaultRenderDistance))
        {
            chunkLoader.renderDistance = (int)Settings.Get("Render Distance", Config.Prefix.DefaultRenderDistance);
            chunkLoader.GenerateChunkPositions();
        }
        // FOG
        if ((bool)Settings.Get("Use Fog", true) == true)
        {
            RenderSettings.fog = true;
            int renderDistance = (int)Settings.Get("Render Distance", Config.Prefix.DefaultRenderDistance);
            // Fog runs from 5 to 10 times the render distance: a distance of 8 starts fog at 40
            // and makes it full at 80.
            RenderSettings.fogEndDistance = renderDistance * 10;
            RenderSettings.fogStartDistance = renderDistance * 5;
        }
        else
        {
            RenderSettings.fog = false;
        }
        // CLOUDS
        cloudObject.SetActive((bool)Settings.Get("Use Clouds", true));
        // LIGHTS
        QualitySettings.pixelLightCount = (int)Settings.Get("Light Quality", 4);
        QualitySettings.shadowDistance = (int)Settings.Get("Shadow Distance", 0);
        DynamicLightSimulation.instance.lightMax = (int)Settings.Get("Max Light Sim", 10);
        // SUN
        switch ((int)Settings.Get("Sun Shadows", Config.Prefix.DefaultSunShadows))
        {
            // Modes 0 and 1 both detach the sun and point it straight down from a fixed spot; they
            // differ only in whether it casts shadows.
            case 0: // NO SHADOWS
                sunLight.shadows = LightShadows.None;
                sunLight.gameObject.transform.parent = null;
                sunLight.gameObject.transform.position = new Vector3(0, 3, 0);
                sunLight.gameObject.transform.eulerAngles = new Vector3(90, 0, 0);
                sunLight.gameObject.transform.localScale = Vector3.one;
                break;
            case 1: // DIRECTIONAL SHADOWS
                sunLight.shadows = LightShadows.Soft;
                sunLight.gameObject.transform.parent = null;
                sunLight.gameObject.transform.position = new Vector3(0, 3, 0);
                sunLight.gameObject.transform.eulerAngles = new Vector3(90, 0, 0);
                sunLight.gameObject.transform.localScale = Vector3.one;
                break;
            // Mode 2 parents the sun to welkienAxis so it turns with it. It is moved 3 units along
            // that axis's local up and tilted 4 degrees on z.
            case 2: // DYNAMIC SHADOWS
                sunLight.shadows = LightShadows.Soft;
                sunLight.gameObject.transform.parent = welkienAxis;
                sunLight.gameObject.transform.position = welkienAxis.position;
                sunLight.gameObject.transform.rotation = welkienAxis.rotation;
                sunLight.gameObject.transform.Translate(new Vector3(0, 3, 0));
			    sunLight.gameObject.transform.Rotate(new Vector3(0, 0, 4));
                sunLight.gameObject.transform.localScale = Vector3.one;
                break;
        }
        // SHADOWS
        switch ((int)Settings.Get("Shadow Quality", Config.Prefix.DefaultShadowQuality))
        {
            case 0:
                QualitySettings.shadowResolution = ShadowResolution.Low;
                break;
            case 1:
                QualitySettings.shadowResolution = ShadowResolution.Medium;
                break;
            case 2:
                QualitySettings.shadowResolution = ShadowResolution.High;
                break;
            case 3:
                QualitySettings.shadowResolution = ShadowResolution.VeryHigh;
                break;
        }
    }
}
/// <summary>
/// Added by GameInitializer only after a successful connection. Each frame it runs the TCP
/// callbacks, then the UDP callbacks, then one entity simulation step.
/// </summary>
public class GameTickManager : MonoBehaviour
{
    public void Update()
    {
        Network.tcpClient.RunCallBacks();
        Network.udpClient.RunCallBacks();
        DriftureInterface.Simulate();
    }
}
