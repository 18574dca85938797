/*
 * Keeps the last awakened instance in a static field, along with a lightMax value that is set from
 * outside.
 */
using UnityEngine;

namespace Qublock.Rendering;

public class DynamicLightSimulation : MonoBehaviour
{
    public static DynamicLightSimulation instance;
    public int lightMax;

    void Awake()
    {
        instance = this;
    }
}
