// Unity engine stand-in.
using System;

namespace UnityEngine;

public class SpaceAttribute : Attribute
{
}
