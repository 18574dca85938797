/// <summary>
/// Process-wide static settings. Runtime.Values holds the connection target, world name and
/// UI-hidden flag for the current game, and Main fills them before the scene is built. Prefix holds
/// default numbers for render distance and shadows.
/// </summary>
public static class Config
{
    // Set by the menu that opens a game.
    public static class Runtime
    {
        public static class Values
        {
            public static string ServerAddress;
            public static int ServerTcpPort;
            public static int ServerUdpPort;
            public static string WorldName;
            public static bool LocalHosting;
            public static bool HideUI;
        }
    }

    public static class Prefix
    {
        public static int DefaultRenderDistance = 8;
        public static int DefaultSunShadows = 1;
        public static int DefaultShadowQuality = 2;
    }
}
