/*
 * F1 flips whether the listed UI objects are hidden and stores that state in runtime config.
 */
using UnityEngine;

public class HideUIToggle : MonoBehaviour
{
    public GameObject[] objectsToToggle;
    bool hide = false;
    bool lastHide = false;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1)) hide = !hide;

        // Work happens only on the frame where the state changed; other frames return here.
        if (lastHide != hide) lastHide = hide;
        else return;

        foreach (GameObject obj in objectsToToggle) obj.SetActive(!hide);
        Config.Runtime.Values.HideUI = hide;
    }
}
