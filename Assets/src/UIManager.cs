/*
 * Holds one shared list of the input kinds that are blocked.
 */
using System.Collections.Generic;

public enum BlockInputType {
    MarkUx,
    World,
    Ngui
}

/// <summary>
/// Keeps which kinds of input are blocked.
/// </summary>
public static class UIManager {
    public static readonly List<BlockInputType> BlockedInputs = new List<BlockInputType>();

    public static void BlockInput(List<BlockInputType> types) {
        // Blocking replaces the previous set rather than adding to it, and duplicates in types are
        // kept.
        BlockedInputs.Clear();
        BlockedInputs.AddRange(types);
    }

    public static void UnblockInputs() {
        BlockedInputs.Clear();
    }
}
