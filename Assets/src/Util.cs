using UnityEngine;

public static class Util {
    public static string GetDeviceUnique() {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// "HighEnd" for devices with at least 3 GB of memory, else "LowEnd"; used to split analytics.
    /// </summary>
    public static string GetHighEndDeviceString() {
        return SystemInfo.systemMemorySize >= 3072 ? "HighEnd" : "LowEnd";
    }
}
