/*
 * A scene singleton holding a serializable map from names to UIAtlas. The first instance to wake
 * becomes Instance, and any later one only logs a warning.
 */
using UnityEngine;

[System.Serializable]
public class AtlasSerializableDictionary : SerializableDictionary<string, UIAtlas> {
}

public class AtlasDictionary : MonoBehaviour {
    public static AtlasDictionary Instance;
    public AtlasSerializableDictionary SpriteAtlas = new AtlasSerializableDictionary();

    void Awake() {
        if (Instance == null) {
            Instance = this;
        } else {
            Debugger.Warning("Instance already declared, that's not right. Fix it or suffer the consequences...");
        }
    }

}
