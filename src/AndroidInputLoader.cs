/*
 * Turns on the on-screen movement and action controls and touch mode when running on Android. On
 * other platforms it destroys those controls and turns touch mode off. Either way it removes
 * itself after its one Start call.
 */
using UnityEngine;

public class AndroidInputLoader : MonoBehaviour
{
    public GameObject androidInput_Movement;
    public GameObject androidInput_Action;

    public FirstPersonPlayerController controller;


    void Start()
    {
        if (Application.platform == RuntimePlatform.Android) // Android
        {
            androidInput_Movement.SetActive(true);
            androidInput_Action.SetActive(true);
            controller.touchMode = true;
        }
        else
        {
            Destroy(androidInput_Movement);
            Destroy(androidInput_Action);
            controller.touchMode = false;
        }
        Destroy(this);
    }
}
