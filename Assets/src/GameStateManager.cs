/// <summary>
/// Records the current game state, starting at Loading as the enum default, and logs each change.
/// </summary>
public enum GameState {
    Loading,
    Base
}

public static class GameStateManager {
    public static GameState CurrentGameState { get; private set; }

    public static void SetGameState(GameState state) {
        CurrentGameState = state;
        Debugger.Info("Game state: " + state, Debugger.LogCategory.GameState);
    }
}
