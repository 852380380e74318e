using System.Collections.Generic;
using Rivality.Shared;

/// <summary>
/// The logged-in user as the server sends it.
/// </summary>
public class UserObject {
    public static UserObject MyUser;

    public int Xp;
    public List<ClientPlayerBase> Bases = new List<ClientPlayerBase>();

    /// <summary>
    /// The highest level whose XP the user has reached; the index of GameSettings.XpLevels.
    /// </summary>
    public int Level() {
        int level = 0;
        while (level + 1 < GameSettings.XpLevels.Length && GameSettings.XpLevels[level + 1] <= Xp)
            level++;
        return level;
    }
}
