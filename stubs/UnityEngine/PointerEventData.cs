// Unity engine stand-in.
namespace UnityEngine.EventSystems;

/// <summary>
/// There is no Middle button, unlike Unity.
/// </summary>
public class PointerEventData
{
    public enum InputButton { Left, Right }

    public InputButton button;
}
