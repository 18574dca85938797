namespace Qublock.Data.Blocks;

// Block definitions by id: 0 is air, 1 is ground.
public static class Argosy
{
    static Block[] blocks = new Block[]
    {
        new Block { Solid = false },
        new Block { Solid = true },
    };

    public static Block Get(int id)
    {
        return blocks[id];
    }
}
