using UnityEngine.SceneManagement;

public class RivalityGame {
    private static RivalityGame _instance;

    public static RivalityGame Instance {
        get {
            if (_instance == null) {
                _instance = new RivalityGame();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Loads the main scene again, so Init starts the game anew.
    /// </summary>
    public void Restart() {
        Init.IsGameRestarting = true;
        SceneManager.LoadScene("Main");
    }
}
