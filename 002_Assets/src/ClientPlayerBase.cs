using System.Collections.Generic;
using Rivality.Shared.Enums;

public class ClientPlayerBase {
    public int Id;
    public string Name;
    public List<ClientWorldObject> WorldObjects = new List<ClientWorldObject>();

    /// <summary>
    /// The base's world objects that are not units.
    /// </summary>
    public List<ClientWorldObject> Buildings() {
        return WorldObjects.FindAll(o => o.ObjectId != GameObjectId.Soldier);
    }
}
