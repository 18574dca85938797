// Stand-in for the Drifture entity-sync library: the game's objects for the entities, by id.
using System.Collections.Generic;

namespace Drifture;

public static class Submanager
{
    public static Dictionary<int, object> entities = new Dictionary<int, object>();

    public static void Clear()
    {
        entities.Clear();
    }
}
