// Unity engine stand-in.
namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text = "";
    public int fontSize;
    public TextAnchor alignment;
}
