/*
 * Checks backpack handling through typed commands: opening the menu, left and right clicks that
 * move items between slots and the held stack, Escape closing the menu and returning what is held,
 * and GetData/SetData restoring slots, empty ones included.
 */
using Qublock.Core;
using UnityEngine;
using Xunit;

public class InventoryTests : SceneTest
{
    /// <summary>
    /// Types "click N" or "rclick N" through Program.Type. Returns the slot's item and the held
    /// stack as "IdxAmount", with "-" for nothing held.
    /// </summary>
    static string Click(InventoryManager manager, int slot, string click = "click ")
    {
        Program.Type(click + slot);
        return Program.Item(manager.GetSlot(slot)) + " " + (manager.held == null ? "-" : manager.held.Id + "x" + manager.held.amount);
    }

    [Fact]
    public void TypedKeysAndClicksOpenTheMenuSwapStackSplitPutAndReturnHeld()
    {
        Start();
        Give(1, 1, 3);
        Give(3, 7, 2);
        Program.Type("E");
        Engine.Frame();
        Assert.Contains("Menu: Backpack\nHotbar: *1x5 -", Program.Screen());
        StandardInventoryManager backpack = StandardInventoryManager.instance;
        Assert.True(backpack.rootObject.activeSelf);
        Assert.False(HotbarInventoryManager.instance.rootObject.activeSelf);
        // Start put 1x20 in slot 0. A click picks it all up: the slot empties and 1x20 is held.
        Assert.Equal("- 1x20", Click(backpack, 0));
        // Clicking slot 1 (1x3) with 1x20 held stacks them into 1x23 and empties the hand.
        Assert.Equal("1x23 -", Click(backpack, 1));
        // A right click on 1x23 leaves 11 and holds 12.
        Assert.Equal("1x11 1x12", Click(backpack, 1, "rclick "));
        // A right click on empty slot 2 puts down one, so 1x11 stays held.
        Assert.Equal("1x1 1x11", Click(backpack, 2, "rclick "));
        // A right click on a different item, 7x2, changes nothing.
        Assert.Equal("7x2 1x11", Click(backpack, 3, "rclick "));
        // A left click on a different item swaps: slot 3 takes 1x11 and 7x2 is held.
        Assert.Equal("1x11 7x2", Click(backpack, 3));
        Press(KeyCode.Escape);
        Assert.False(backpack.rootObject.activeSelf);
        Assert.True(HotbarInventoryManager.instance.rootObject.activeSelf);
        // Escape returns the held 7x2 to slot 0, which was emptied by the first click.
        Assert.Equal("7x2", Program.Item(backpack.GetSlot(0)));
    }

    [Fact]
    public void BackpackDataRoundTripsWithEmptySlots()
    {
        Start();
        // Snapshot taken after Start's items, before slots 0 and 1 are overwritten below.
        byte[] data = StandardInventoryManager.instance.GetData();
        Give(0, 7, 3);
        Give(1, 1, 9);
        // Restoring must bring back the 1x20 block in slot 0 and clear slot 1, which was empty in
        // the snapshot.
        StandardInventoryManager.instance.SetData(data);
        Assert.True(StandardInventoryManager.instance.GetSlot(0).data.IsBlock);
        Assert.Equal("1x20 -", Program.Item(StandardInventoryManager.instance.GetSlot(0)) + " " + Program.Item(StandardInventoryManager.instance.GetSlot(1)));
    }
}
