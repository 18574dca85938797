/*
 * Keeps the cloud object above the player's x and z each frame, at a height of minus the floating
 * origin's world Y.
 */
using UnityEngine;

public class CloudFollow : MonoBehaviour
{
    void Update()
    {
        transform.position = new Vector3(
            PlayerRef.transform.position.x,
            0 - Qublock.FloatingOrigin.Origin.worldY,
            PlayerRef.transform.position.z
        );
    }
}
