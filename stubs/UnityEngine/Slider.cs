// Unity engine stand-in.
namespace UnityEngine.UI;

public class Slider : Behaviour
{
    public float value;
    public float maxValue;
}
