// Unity engine stand-in.
namespace UnityEngine;

public enum TextAnchor { UpperLeft, LowerRight }
