/*
 * Drives the whole start of the game against the test server: login, the loading bar, entering the
 * base, a failed login with no server, the level-up window, graphics layer switching, pause and
 * resume, and the update scene for an out-of-date client. Each test wraps a Game in using, so its
 * setup is disposed even when an assertion fails.
 */
using System.Collections.Generic;
using Rivality.Shared;
using UnityEngine;
using WelveRix.Network;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheGameLogsInFillsTheBarAndEntersTheBase()
    {
        var fills = new List<float>();
        string output = Scene.Console(() =>
        {
            using (var game = new Game())
            {
                // The bar is looked up once before the loop. Its fillAmount is then recorded on
                // each check until the game reports it has started.
                var bar = GameObject.Find("/UI Root/Camera/Loading/Meter/Bar").GetComponent<UISprite>();
                Game.RunUntil(() =>
                {
                    if (bar != null)
                        fills.Add(bar.fillAmount);
                    return Init.IsGameStarted;
                });
                game.Started();
                Assert.Equal(GameState.Base, GameStateManager.CurrentGameState);
                Assert.Equal(60, UserObject.MyUser.Xp);
            }
        });
        Assert.Contains("Logged in as dev-player", output);
        // The second recorded fill is 0.5 and the last is 1, so the bar climbs in steps to full.
        Assert.Equal(0.5f, fills[1]);
        Assert.Equal(1f, fills[fills.Count - 1]);
    }

    [Fact]
    public void WithTheServerDownTheStartFailsAndIsLogged()
    {
        string output = Scene.Console(() =>
        {
            // With no server the login request fails, and the game does not start within three
            // seconds.
            using (new Game(withServer: false))
                Assert.False(Game.RunUntil(() => Init.IsGameStarted, 3f));
        });
        Assert.Contains("Error: Server: Request /user/login failed", output);
    }

    [Fact]
    public void AChangedLevelShowsTheLevelUpTwoSecondsAfterTheStart()
    {
        // A stored level of 1 differs from the user's level. Within 2.5 s of the start the LevelUp
        // window shows 3, and quitting writes 3 back.
        PlayerPrefs.SetInt("Level", 1);
        using (var game = new Game())
        {
            game.Started();
            var window = GameObject.Find("/UI Root/Camera/LevelUp");
            Assert.False(window.activeSelf);
            Assert.True(Game.RunUntil(() => window.activeSelf, 2.5f));
            Assert.Equal("3", window.GetComponent<UILabel>().text);

            EngineHost.SendApplicationMessage("OnApplicationQuit");
            Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        }
    }

    [Fact]
    public void GraphicsLayersSwitchCamerasAndScrolling()
    {
        using (new Game())
        {
            var init = Init.Instance;
            // glToUI turns off the main camera, clears the UI camera to a solid colour and locks
            // the UI layer. glToGame turns the main camera back on, clears only depth and stops
            // scrolling.
            init.glToUI();
            Assert.False(init.mainCamera.enabled);
            Assert.Equal(CameraClearFlags.SolidColor, init.uiCamera.clearFlags);
            Assert.True(init.IsThisLayerLocked(GraphicsLayer.Ui));

            init.glToGame();
            Assert.True(init.mainCamera.enabled);
            Assert.False(Scrolling.Instance.CanScroll);
            Assert.Equal(CameraClearFlags.Depth, init.uiCamera.clearFlags);

            // glLock locks all layers. glRelease empties the layer list and lets scrolling resume.
            init.glLock();
            Assert.True(init.IsThisLayerLocked(GraphicsLayer.LockAll));
            init.glRelease();
            Assert.Empty(init.CurrentGraphicsLayers);
            Assert.True(Scrolling.Instance.CanScroll);

            // glUIToggle leaves only the Ui layer, and glUnlockAll replaces the list with All.
            init.glUIToggle();
            Assert.Equal(new[] { GraphicsLayer.Ui }, init.CurrentGraphicsLayers);
            init.glUnlockAll();
            Assert.Equal(new[] { GraphicsLayer.All }, init.CurrentGraphicsLayers);

            // cullingMaskReset puts the mask back to 5 whatever was set before.
            init.mainCamera.cullingMask = 1;
            init.cullingMaskReset();
            Assert.Equal(5, init.mainCamera.cullingMask);
        }
    }

    [Fact]
    public void PauseEndsTheSessionAndResumeRestartsTheGame()
    {
        using (var game = new Game())
        {
            game.Started();
            var first = Init.Instance;
            // Pausing clears the session id at once. The server's session count then drops by one
            // once the end of the session reaches it.
            var sessions = Game.Server.SessionCount;
            EngineHost.SendApplicationMessage("OnApplicationPause", true);
            Assert.Null(NetworkHandler.Instance.SessionId);
            Assert.True(Game.RunUntil(() => Game.Server.SessionCount == sessions - 1, 30f));

            EngineHost.SendApplicationMessage("OnApplicationPause", false);
            // Resuming builds a new Init and starts the game again. The old Init compares equal to
            // null because it has been destroyed.
            Assert.True(Game.RunUntil(() => Init.Instance != first && Init.IsGameStarted, 30f));
            Assert.True(first == null);
        }
    }

    [Fact]
    public void AnOldClientIsSentToTheUpdateScene()
    {
        // A server API version of 9.0 makes the client's 3.2.0 out of date, so the update scene
        // with its 2D UI root loads.
        using (new Game(apiVersion: "9.0"))
        {
            var init = Init.Instance;
            Assert.True(Game.RunUntil(() => GameObject.Find("/UI Root (2D)") != null, 30f));
            Assert.Equal("A new version of the game is out. (Current version: 3.2.0) ",
                GameObject.Find("/UI Root (2D)/Camera/Anchor/Panel/text1").GetComponent<UILabel>().text);

            GameObject.Find("/UI Root (2D)").GetComponent<UpdateGame>().OpenAppStore();
            Assert.EndsWith("details?id=" + GameSettings.ClientPackageName, Application.openedURL);

            // On Android, the Init store link uses the market scheme and also asks the application
            // to quit. The platform is set back before asserting, so a failure does not leave
            // later tests on Android.
            Application.platform = RuntimePlatform.Android;
            init.OpenAppStore();
            Application.platform = RuntimePlatform.LinuxPlayer;
            Assert.Equal("market://details?id=" + GameSettings.ClientPackageName, Application.openedURL);
            Assert.True(Application.quitRequested);
        }
    }
}
