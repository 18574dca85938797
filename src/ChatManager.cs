/*
 * Keeps the last awakened chat component in a static field so that Append can add a
 * newline-terminated line to its text from anywhere, which needs Awake to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatManager : MonoBehaviour
{
    public static ChatManager instance;
    public Text chatText;

    void Awake()
    {
        instance = this;
    }

    public static void Append(string line)
    {
        instance.chatText.text += line + "\n";
    }
}
