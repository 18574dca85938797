using UnityEngine;

// An inventory screen's layout: a char a slot, ' ' for a gap.
public class Inventory
{
    public Vector2 spacing;
    public Vector2 slotSize;
    public Vector2 gridSize;
    public Vector2 textureSize;
    public int fontSize;
    public TextAnchor fontAlignment;
    public char[] slots;
}
