/// <summary>
/// Ids of the texts in the language files.
/// </summary>
public enum TextId {
    MestUpgradeWorldObjectNotificationTitle,
    MestUpgradeWorldObjectNotificationBody,
    MestExploreTaskNotificationTitle,
    MestExploreTaskNotificationBody,
    MestComeBackNotificationTitle,
    MestComeBackNotificationBody
}
