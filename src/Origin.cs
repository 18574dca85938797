namespace Qublock.FloatingOrigin;

// World coordinates of the scene's origin.
public static class Origin
{
    public static int worldX;
    public static int worldY;
    public static int worldZ;
}
