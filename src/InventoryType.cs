/*
 * Names the two inventory kinds, standard and chest.
 */
namespace Qublock.Core;

public enum InventoryType
{
    Standard,
    Chest,
}
