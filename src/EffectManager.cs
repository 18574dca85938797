/*
 * SpawnFloatingItem creates a plain object named after the item id. The object moves by velocity
 * times frame time each frame and is destroyed after the given seconds. A null item spawns
 * nothing.
 */
using Qublock.Core;
using UnityEngine;

// On an effect object, which moves at its velocity.
public class EffectManager : MonoBehaviour
{
    public Vector3 velocity;

    public static void SpawnFloatingItem(Vector3 position, ItemBase item, Vector3 velocity, float seconds)
    {
        if (item == null) return;
        GameObject floatingItem = new GameObject("Item " + item.Id);
        floatingItem.transform.position = position;
        floatingItem.AddComponent<EffectManager>().velocity = velocity;
        Destroy(floatingItem, seconds);
    }

    void Update()
    {
        transform.position += velocity * Time.deltaTime;
    }
}
