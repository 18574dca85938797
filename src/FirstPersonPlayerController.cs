/*
 * On Awake it publishes its transform and head to PlayerRef, so head must be assigned before the
 * object activates; field of view goes to the head's Camera.
 */
using UnityEngine;

public class FirstPersonPlayerController : MonoBehaviour
{
    public Transform head;
    public bool touchMode;

    void Awake()
    {
        PlayerRef.transform = transform;
        PlayerRef.head = head;
    }

    public void SetFieldOfView(float fieldOfView)
    {
        head.GetComponent<Camera>().fieldOfView = fieldOfView;
    }
}
