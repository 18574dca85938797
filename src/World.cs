/*
 * A static store of loaded chunks and of the chunks marked rendered. data[x, y, z] finds the chunk
 * with ChunkOf and returns 0 (air) for any position in an unloaded chunk.
 */
using System.Collections.Generic;

namespace Qublock.Core;

public static class World
{
    // Chunks of 16x16x16 block ids, x fastest.
    public static Dictionary<(int, int, int), byte[]> chunks = new Dictionary<(int, int, int), byte[]>();
    public static HashSet<(int, int, int)> rendered = new HashSet<(int, int, int)>();
    public static Blocks data = new Blocks();

    public class Blocks
    {
        /// <summary>
        /// For (-1, 5, 17): chunk (-1, 0, 1), local (15, 5, 1), index 15 + 16 * (5 + 16 * 1) = 351.
        /// </summary>
        public int this[int x, int y, int z] => PositionIsLoaded(x, y, z) == false ? 0 : chunks[ChunkOf(x, y, z)][(x & 15) + 16 * ((y & 15) + 16 * (z & 15))];
    }

    public static (int, int, int) ChunkOf(int x, int y, int z)
    {
        // The arithmetic shift rounds down, so x from -16 to -1 falls in chunk -1, not chunk 0.
        return (x >> 4, y >> 4, z >> 4);
    }
    public static bool PositionIsLoaded(int x, int y, int z)
    {
        return chunks.ContainsKey(ChunkOf(x, y, z));
    }
    public static bool PositionIsRendered(int x, int y, int z)
    {
        return rendered.Contains(ChunkOf(x, y, z));
    }
    public static void Clear()
    {
        chunks.Clear();
        rendered.Clear();
    }
}
