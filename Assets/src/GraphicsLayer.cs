/// <summary>
/// Lists the layer choices Ui, Game, All and LockAll by name.
/// </summary>
public enum GraphicsLayer {
    Ui,
    Game,
    All,
    LockAll
}
