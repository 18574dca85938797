using Qublock.Core;
using Qublock.Rendering;
using UnityEngine;

public class InventoryMenuController : MonoBehaviour
{
    public static InventoryMenuController instance;

    public static bool menuActive;
    public GameObject[] objectsToHide;

    public InventoryManager Standard;
    public InventoryManager Chest;

    InventoryType typeCache;

    void Awake()
    {
        instance = this;
        // The static flag is reset here because it outlives scene reloads.
        menuActive = false;
    }
    void Update()
    {
        if (menuActive == true)
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.I))
            {
                CloseMenu();
                return;
            }
        // A visible cursor means another screen, such as loading or an open menu, owns input, so
        // no menu is opened.
        if (Cursor.visible == true) return;
        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.I)) OpenMenu(InventoryType.Standard);
    }

    public void OpenMenu(InventoryType type)
    {
        // Stored so CloseMenu calls OnClose on the manager that was actually opened.
        typeCache = type;
        Standard.rootObject.SetActive(type == InventoryType.Standard);
        // Only the root of the requested type is active; a type other than Standard or Chest
        // leaves both hidden and focuses neither.
        Chest.rootObject.SetActive(type == InventoryType.Chest);
        switch (type)
        {
            case InventoryType.Standard:
                Standard.Focus();
                break;
            case InventoryType.Chest:
                Chest.Focus();
                break;
        }
        foreach (GameObject obj in objectsToHide) obj.SetActive(false);
        menuActive = true;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }
    public void CloseMenu()
    {
        Standard.rootObject.SetActive(false);
        Chest.rootObject.SetActive(false);
        switch (typeCache)
        {
            case InventoryType.Standard:
                Standard.OnClose();
                break;
            case InventoryType.Chest:
                Chest.OnClose();
                break;
        }
        foreach (GameObject obj in objectsToHide) obj.SetActive(true);
        menuActive = false;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
