/// <summary>
/// Build-wide switches, read from Init's inspector fields.
/// </summary>
public static class BuildSettings {
    private static string _loginUnique;

    /// <summary>
    /// A login id set on Init marks a developer build, which logs in with that id.
    /// </summary>
    public static bool DeveloperMode {
        get { return Init.Instance != null && Init.Instance.loginUnique != string.Empty; }
    }

    public static string LoginUnique {
        get { return _loginUnique ?? Init.Instance.loginUnique; }
        set { _loginUnique = value; }
    }

    public static bool LoggingEnabled {
        get { return Init.Instance == null || Init.Instance.LoggingEnabled; }
    }
}
