using System.Collections.Generic;
using Assets.Script.Game.Entities;
using Rivality.Shared.Enums;

public class ClientPlayerBase : ClientBase {
    public List<ClientWorldObject> WorldObjects = new List<ClientWorldObject>();

    /// <summary>
    /// The base's world objects that are not units.
    /// </summary>
    public List<ClientWorldObject> Buildings() {
        return WorldObjects.FindAll(o => o.ObjectId != GameObjectId.Soldier);
    }
}
