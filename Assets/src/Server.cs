using System;

/// <summary>
/// Server time in seconds, kept from the login on by the local clock.
/// </summary>
public static class Server {
    private static long _serverTime;
    private static DateTime _receivedAt;

    public static long TimeStamp {
        get { return _serverTime + (long) (DateTime.UtcNow - _receivedAt).TotalSeconds; }
        set {
            _serverTime = value;
            _receivedAt = DateTime.UtcNow;
        }
    }
}
