/*
 * Global access to the player's and head's transforms, set in the player controller's Awake.
 */
using UnityEngine;

public static class PlayerRef
{
    public static Transform transform;
    public static Transform head;
}
