// Stand-in for the licence server, which cannot be had here: it always refuses, so every
// licensed feature stays off. It holds no key and nothing passes it.
namespace PELDEBEX.ServerCluster.License;

public enum ClientFeatureType
{
    Macro,
    NEXT_LEVEL,
}

public static class LicenseServer
{
    public static bool IsEnabled(ClientFeatureType feature) => false;
}
