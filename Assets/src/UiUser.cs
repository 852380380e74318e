using UnityEngine;

/// <summary>
/// The user's UI: shows the level-up window with the user's level.
/// </summary>
public class UiUser : MonoBehaviour {
    public static UiUser Instance;

    public GameObject LevelUpWindow;
    public UILabel LevelUpLabel;

    void Awake() {
        Instance = this;
    }

    public void LevelUp() {
        LevelUpLabel.text = UserObject.MyUser.Level().ToString();
        LevelUpWindow.SetActive(true);
    }
}
