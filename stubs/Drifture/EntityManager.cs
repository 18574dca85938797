// Stand-in for the Drifture entity-sync library: the entities' latest positions, by id.
using System.Collections.Generic;

namespace Drifture;

public static class EntityManager
{
    public static Dictionary<int, int[]> positions = new Dictionary<int, int[]>();

    public static void Clear()
    {
        positions.Clear();
    }
}
