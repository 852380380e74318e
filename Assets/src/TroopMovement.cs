/// <summary>
/// A troop on its way to or occupying a base; an occupying troop collects until CollectingUntil.
/// </summary>
public class TroopMovement {
    public bool IsOccupying;
    public long CollectingUntil;
}
