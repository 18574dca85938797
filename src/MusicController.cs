/*
 * KillMenuMusic destroys the whole object of the last awakened instance, and does nothing when
 * there is none.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
    public static MusicController instance;

    void Awake()
    {
        instance = this;
    }

    public static void KillMenuMusic()
    {
        if (instance == null) return;
        Destroy(instance.gameObject);
    }
}
