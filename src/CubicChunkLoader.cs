/*
 * Each Update finds the player's chunk, shifting the rounded position by the floating origin into
 * world coordinates. It adds every loaded chunk within renderDistance chunks on each axis to
 * World.rendered. The offsets come from GenerateChunkPositions, which must run after
 * renderDistance is set; until it runs the list is empty and nothing is marked.
 */
using System.Collections.Generic;
using Qublock.Core;
using UnityEngine;

namespace Qublock.Rendering;

public class CubicChunkLoader : MonoBehaviour
{
    public int renderDistance;
    List<(int, int, int)> chunkPositions = new List<(int, int, int)>();

    public void GenerateChunkPositions()
    {
        chunkPositions.Clear();
        // The cube has (2r+1)^3 offsets: renderDistance 1 gives 27, and 8 gives 4913.
        for (int x = -renderDistance; x <= renderDistance; x++)
            for (int y = -renderDistance; y <= renderDistance; y++)
                for (int z = -renderDistance; z <= renderDistance; z++) chunkPositions.Add((x, y, z));
    }

    void Update()
    {
        // Drawing is the engine's; a loaded chunk around the player is marked rendered.
        (int x, int y, int z) center = World.ChunkOf(
            Mathf.RoundToInt(PlayerRef.transform.position.x) - FloatingOrigin.Origin.worldX,
            Mathf.RoundToInt(PlayerRef.transform.position.y) - FloatingOrigin.Origin.worldY,
            Mathf.RoundToInt(PlayerRef.transform.position.z) - FloatingOrigin.Origin.worldZ);
        foreach ((int x, int y, int z) offset in chunkPositions)
        {
            (int, int, int) chunk = (center.x + offset.x, center.y + offset.y, center.z + offset.z);
            // Chunks are only added to the rendered set here, never removed.
            if (World.chunks.ContainsKey(chunk) == true) World.rendered.Add(chunk);
        }
    }
}
