/*
 * On wake, appends the running app version to a label found by a fixed scene path; OpenAppStore
 * opens the store page for the client package.
 */
using UnityEngine;

public class UpdateGame : MonoBehaviour {
    private string _storeLink = "market://play.google.com/store/apps/details?id=" + Rivality.Shared.GameSettings.ClientPackageName;

    private void Awake() {
        UILabel labelBody = GameObject.Find("/UI Root (2D)/Camera/Anchor/Panel/text1").GetComponent<UILabel>();
        labelBody.text = labelBody.text + " (Current version: " + Application.version + ") ";
    }

    public void OpenAppStore() {
        Application.OpenURL(_storeLink);
    }

}
