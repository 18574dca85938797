// The start in the engine's place: --local WORLD or --server HOST TCPPORT UDPPORT, then a screen
// for each typed line.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
    public static void Main(string[] args)
    {
        // Any first argument other than "--local" means server mode. Ports are set only when there
        // are exactly four arguments, and with --server the world name takes the host too.
        Config.Runtime.Values.LocalHosting = args[0] == "--local";
        Config.Runtime.Values.WorldName = args[1];
        Config.Runtime.Values.ServerAddress = args[0] == "--local" ? "localhost" : args[1];
        if (args.Length == 4) Config.Runtime.Values.ServerTcpPort = int.Parse(args[2]);
        if (args.Length == 4) Config.Runtime.Values.ServerUdpPort = int.Parse(args[3]);
        // The read runs on a worker task, so frames keep running about every 16 ms while waiting
        // for input.
        Task<string> line = Task.Run(Console.ReadLine);
        Scene.Build();
        while (true)
        {
            if (line.IsCompleted == true)
            {
                // ReadLine gives null at end of input, which ends the loop just as "quit" does.
                if (line.Result == null || line.Result == "quit") break;
                Type(line.Result);
                // A frame runs between the input and the printout, so Screen reports the state
                // after that frame.
                Engine.Frame();
                Console.Write(Screen());
                line = Task.Run(Console.ReadLine);
            }
            Engine.Frame();
            Thread.Sleep(16);
        }
        Engine.Clear();
    }

    // A KeyCode name, "scroll up" or "scroll down", "click N" or "rclick N" on the open inventory.
    public static void Type(string line)
    {
        // Commands that take an argument expect it after a single space, since words[1] is read.
        string[] words = line.Trim().Split(' ');
        // Any word other than "up" scrolls down.
        if (words[0] == "scroll") Engine.Scroll(words[1] == "up" ? 0.1f : -0.1f);
        else if (words[0].EndsWith("click") && InventoryMenuController.menuActive == true)
        {
            // N indexes the open manager's slot list, which skips gaps: in the chest, 0-23 are
            // chest slots and 24-55 are backpack slots.
            IPointerClickHandler slot = OpenInventory().GetSlot(int.Parse(words[1]));
            // "click" is the left button, and any other word ending in "click" is the right.
            slot.OnPointerClick(new PointerEventData { button = words[0] == "click" ? PointerEventData.InputButton.Left : PointerEventData.InputButton.Right });
        }
        else if (Enum.TryParse(words[0], out KeyCode key) == true) Engine.Press(key);
    }

    public static string Screen()
    {
        LoadingScreen loading = LoadingScreen.instance;
        InventoryManager open = OpenInventory();
        float highlight = HotbarInventoryManager.instance.highlight.position.x;
        string screen = "Loading: " + (loading.loadingScreen.activeSelf == true ? loading.loadingMessage.text : "hidden") + "\n";
        // An open menu whose chest root is not active counts as the backpack.
        screen += "Menu: " + (InventoryMenuController.menuActive == false ? "none" : open is ChestInventoryManager ? "Chest" : "Backpack") + "\n";
        // The star marks the slot whose x position exactly equals the highlight's.
        screen += "Hotbar:" + string.Concat(HotbarInventoryManager.slots.Select(slot => (slot.transform.position.x == highlight ? " *" : " ") + Item(slot))) + "\n";
        if (InventoryMenuController.menuActive == true)
        {
            screen += "Inventory:" + string.Concat(Enumerable.Range(0, open.GetSlotCount()).Select(i => " " + i + ":" + Item(open.GetSlot(i))));
            screen += "\nHeld: " + (open.held == null ? "-" : open.held.Id + "x" + open.held.amount) + "\n";
        }
        screen += "Chat: " + ChatManager.instance.chatText.text.Trim().Replace("\n", " | ") + "\n";
        return screen + "UI hidden: " + Config.Runtime.Values.HideUI + "\n\n";
    }

    static InventoryManager OpenInventory()
    {
        InventoryMenuController menu = InventoryMenuController.instance;
        // The chest is chosen whenever its root is active, whether or not a menu is open.
        return menu.Chest.rootObject.activeSelf == true ? menu.Chest : menu.Standard;
    }

    public static string Item(InventorySlot slot)
    {
        // Printed as id x amount, so 3 of item 7 shows as "7x3".
        return slot.data == null ? "-" : slot.data.Id + "x" + slot.data.amount;
    }
}
