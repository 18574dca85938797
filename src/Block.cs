/*
 * One block definition; Solid is its only property, and Argosy hands out instances by id.
 */
namespace Qublock.Data.Blocks;

public class Block
{
    public bool Solid;
}
