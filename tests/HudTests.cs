/*
 * Drives the HUD through simulated frames and checks hotbar selection by number keys and scroll,
 * dropping and placing from the hotbar, F1 hiding the UI with the clouds following the player,
 * touch controls built only on Android, and settings file values overriding the sun, shadow and
 * fog defaults. Settings are reloaded through SettingsLoader.OnChange. Each test starts from
 * SceneTest's fresh temp directory and a scene built by Start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
    /// <summary>
    /// Feeds the key and scroll into one frame. It then expects the manager's selected item to be
    /// that hotbar slot's data, and the highlight to sit at that slot's x position.
    /// </summary>
    static void Select(KeyCode key, float scroll, int index)
    {
        Press(key, scroll);
        Assert.Same(HotbarInventoryManager.slots[index].data, HotbarInventoryManager.instance.GetSelected());
        Assert.Equal(HotbarInventoryManager.slots[index].transform.position.x, HotbarInventoryManager.instance.highlight.position.x);
    }

    [Fact]
    public void HotbarMirrorsLowerRowSelectsDropsAndPlaces()
    {
        Start();
        Give(26, 7, 1);
        // Backpack slot 26 shows as hotbar slot 2, so hotbar slot i mirrors backpack slot 24 + i.
        // Slot 0 holds the 1x5 that Start put in slot 24.
        Assert.Equal("1x5 - 7x1", string.Join(" ", HotbarInventoryManager.slots.Take(3).Select(Program.Item)));
        Select(KeyCode.Alpha3, 0, 2);
        // Give marks only id 1 as a block, so id 7 is expected to give placing id -1; id 1 below
        // gives 1.
        Assert.Equal(-1, HotbarInventoryManager.instance.GetPlacingId());
        // Q drops the selected item: backpack slot 26 must empty and an object named "Item 7" must
        // appear.
        Press(KeyCode.Q);
        Assert.Null(StandardInventoryManager.instance.GetSlot(26).data);
        Assert.Contains(Engine.objects, o => o.name == "Item 7");
        Select(KeyCode.Alpha1, 0, 0);
        // Scrolling up from slot 0 wraps to the last slot, 7, and scrolling down from there wraps
        // back to 0.
        Select(KeyCode.None, 0.1f, 7);
        Select(KeyCode.None, -0.1f, 0);
        Assert.Equal(1, HotbarInventoryManager.instance.GetPlacingId());
        // Lowering the selected 1x5 by 5 must empty both the hotbar slot and backpack slot 24
        // behind it.
        HotbarInventoryManager.instance.LowerSelected(5);
        Assert.Null(HotbarInventoryManager.slots[0].data);
        Assert.Null(StandardInventoryManager.instance.GetSlot(24).data);
    }

    [Fact]
    public void F1HidesAndShowsTheUIAndCloudsFollow()
    {
        Start();
        // The first F1 deactivates the chat object and sets HideUI; the second reactivates it.
        Press(KeyCode.F1);
        Assert.False(ChatManager.instance.gameObject.activeSelf);
        Assert.True(Config.Runtime.Values.HideUI);
        Press(KeyCode.F1);
        Assert.True(ChatManager.instance.gameObject.activeSelf);
        // After one frame the clouds are expected at the player's x and z, with y 0 rather than
        // the player's 30.
        PlayerRef.transform.position = new Vector3(5, 30, -7);
        Engine.Frame();
        Vector3 clouds = SettingsLoader.instance.cloudObject.transform.position;
        Assert.Equal((5f, 0f, -7f), (clouds.x, clouds.y, clouds.z));
    }

    [Fact]
    public void TouchControlsOnlyOnAndroid()
    {
        // Start(false) builds the scene without hiding the loading screen or giving items.
        Start(false);
        Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("Touch"));
        Engine.Clear();
        // This global survives Clear, but SceneTest's constructor resets it to LinuxPlayer for the
        // next test.
        Application.platform = RuntimePlatform.Android;
        Start(false);
        // On Android two active Touch objects are expected, and the player controller must be in
        // touch mode.
        Assert.Equal(2, Engine.objects.Count(o => o.name.StartsWith("Touch") && o.activeSelf));
        Assert.True(PlayerRef.transform.GetComponent<FirstPersonPlayerController>().touchMode);
    }

    [Fact]
    public void FileBeatsDefaultsAndEachSunModeApplies()
    {
        // Written into the test's temp directory before the scene is built, so the first load
        // reads it.
        File.WriteAllLines("settings.conf", new[] { "Sun Shadows=0", "Use Fog=false" });
        Start(false);
        Light sun = SettingsLoader.instance.sunLight;
        // Mode 0 gives no shadows, a sun pitched straight down at 90 degrees with no parent, and
        // no fog because the file turns fog off.
        Assert.Equal((LightShadows.None, 90f), (sun.shadows, sun.transform.eulerAngles.x));
        Assert.Null(sun.transform.parent);
        Assert.False(RenderSettings.fog);

        // Use Fog is missing from this file, so fog falls back to its default: on, from 40 to 80.
        File.WriteAllLines("settings.conf", new[] { "Sun Shadows=2" });
        SettingsLoader.OnChange();
        Assert.Equal(LightShadows.Soft, sun.shadows);
        // Mode 2 gives soft shadows and hangs the sun under welkienAxis.
        Assert.Same(SettingsLoader.instance.welkienAxis, sun.transform.parent);
        Assert.Equal((true, 40f, 80f), (RenderSettings.fog, RenderSettings.fogStartDistance, RenderSettings.fogEndDistance));

        File.Delete("settings.conf");
        // With no file, the test expects soft shadows but no parent, which differs from mode 2.
        SettingsLoader.OnChange();
        Assert.Equal(LightShadows.Soft, sun.shadows);
        Assert.Null(sun.transform.parent);
    }
}
