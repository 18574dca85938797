/*
 * Once Setup has been called, rotates its object about the x axis by 360 degrees every dayLength
 * seconds; at 1200 s that is 0.3 degrees a second.
 */
using UnityEngine;

public class DayClock : MonoBehaviour
{
    public static DayClock instance;
    public float dayLength = 1200f;
    bool running = false;

    void Awake()
    {
        instance = this;
    }

    public void Setup()
    {
        running = true;
    }

    void Update()
    {
        if (running == true) transform.Rotate(new Vector3(360f / dayLength * Time.deltaTime, 0, 0));
    }
}
