using Rivality.Shared.Enums;

/// <summary>
/// A building or unit; AvailableFrom is the server time it is done.
/// </summary>
public class ClientWorldObject {
    public GameObjectId ObjectId;
    public long AvailableFrom;

    public string GetLocalizedName() {
        return LanguageManager.getText(ObjectId.ToString());
    }
}
