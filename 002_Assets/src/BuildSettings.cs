/// <summary>
/// Build-wide switches.
/// </summary>
public static class BuildSettings {
    public static bool LoggingEnabled = true;
}
