// The scene, with the fields a designer sets, built in code.
using System;
using Qublock.Rendering;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static void Build()
    {
        // The install folder above Game_Data/StreamingAssets is build/.
        Application.streamingAssetsPath = AppContext.BaseDirectory + "Game_Data/StreamingAssets";
        // Inactive until every field is set, as the engine sets them before Awake.
        GameObject root = new GameObject("Scene");
        root.SetActive(false);
        GameObject game = Make("Game", root);
        // Music gets its own object because KillMenuMusic destroys that whole object; on the Game
        // object it would remove every manager too.
        Make("Menu Music", root).AddComponent<MusicController>();

        GameObject head = Make("Head", Make("Player", root));
        head.AddComponent<Camera>();
        // The controller's Awake copies head into PlayerRef, so head is assigned here while the
        // root is still inactive.
        FirstPersonPlayerController controller = head.transform.parent.gameObject.AddComponent<FirstPersonPlayerController>();
        controller.head = head.transform;

        SettingsLoader settings = game.AddComponent<SettingsLoader>();
        // The Sun is a child of the Sky Axis, so DayClock's rotation of the axis turns the light
        // with it.
        settings.welkienAxis = Make("Sky Axis", root).transform;
        settings.welkienAxis.gameObject.AddComponent<DayClock>();
        settings.sunLight = Make("Sun", settings.welkienAxis.gameObject).AddComponent<Light>();
        settings.cloudObject = Make("Clouds", root);
        settings.cloudObject.AddComponent<CloudFollow>();

        LoadingScreen loading = game.AddComponent<LoadingScreen>();
        loading.loadingScreen = Make("Loading Screen", root);
        loading.loadingMessage = loading.loadingScreen.AddComponent<Text>();
        loading.loadingBar = loading.loadingScreen.AddComponent<Slider>();
        loading.loadingBar.maxValue = 60;
        loading.playerControls = controller;

        StandardInventoryManager backpack = game.AddComponent<StandardInventoryManager>();
        backpack.rootObject = Make("Backpack", root);
        ChestInventoryManager chest = game.AddComponent<ChestInventoryManager>();
        chest.rootObject = Make("Chest", root);
        HotbarInventoryManager hotbar = game.AddComponent<HotbarInventoryManager>();
        hotbar.rootObject = Make("Hotbar", root);
        // Program.Screen compares this object's x position with the hotbar slots' positions to
        // find the selected one.
        hotbar.highlight = Make("Highlight", hotbar.rootObject).transform;
        hotbar.overrideSlotTexture = new Sprite();

        GameObject chat = Make("Chat", root);
        chat.AddComponent<ChatManager>().chatText = chat.AddComponent<Text>();
        GameObject crosshair = Make("Crosshair", root);
        InventoryMenuController menu = game.AddComponent<InventoryMenuController>();
        menu.Standard = backpack;
        menu.Chest = chest;
        menu.objectsToHide = new GameObject[] { hotbar.rootObject, crosshair };
        // Chat is hidden by the UI toggle but not by an open inventory menu.
        game.AddComponent<HideUIToggle>().objectsToToggle = new GameObject[] { hotbar.rootObject, crosshair, chat };

        AndroidInputLoader touch = game.AddComponent<AndroidInputLoader>();
        touch.androidInput_Movement = Make("Touch Movement", root);
        touch.androidInput_Action = Make("Touch Action", root);
        // Both touch control objects start inactive.
        touch.androidInput_Movement.SetActive(false);
        touch.androidInput_Action.SetActive(false);
        touch.controller = controller;

        game.AddComponent<BackgroundServerLoader>();
        game.AddComponent<PlayerManager>();
        game.AddComponent<CubicChunkLoader>();
        game.AddComponent<DynamicLightSimulation>();
        game.AddComponent<GameInitializer>();
        // Activating the root starts every component added above at once, after all their fields
        // are set.
        root.SetActive(true);
    }

    /// <summary>
    /// Every object except the root is made here, so the whole scene hangs under root and activates
    /// with it.
    /// </summary>
    static GameObject Make(string name, GameObject parent)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent.transform;
        return obj;
    }
}
