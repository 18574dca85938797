// Unity engine stand-in.
namespace UnityEngine.UI;

public class Image : Behaviour
{
    public Sprite sprite;
}
