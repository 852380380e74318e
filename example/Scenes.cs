// The host's part: builds the scenes as the engine's scene files would hold them.
using Assets.MarkUX.ViewModels;
using Assets.Tutorial.Scripts;
using Rivality.Shared.Enums;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Scenes
    {
        public static void Register()
        {
            SceneManager.Builders["Main"] = BuildMain;
            SceneManager.Builders["UpdateGame"] = BuildUpdateGame;
        }

        public static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        private static void BuildMain()
        {
            var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            mainCamera.cullingMask = 5;
            var uiCamera = Child(new GameObject("UI Root"), "Camera").AddComponent<Camera>();
            Child(uiCamera.gameObject, "BackgroundBig").AddComponent<Visibility>();
            var loading = Child(uiCamera.gameObject, "Loading");
            loading.AddComponent<UITweener>().duration = 0.5f;
            Child(Child(loading, "Meter"), "Bar").AddComponent<UISprite>().type = UISprite.Type.Filled;

            var managers = new GameObject("Managers");
            var init = managers.AddComponent<Init>();
            init.mainCamera = mainCamera;
            init.uiCamera = uiCamera;
            init.AzureHost = AzureHost.ServiceFabricLocal;
            init.loginUnique = "dev-player";
            managers.AddComponent<Scrolling>();
            managers.AddComponent<TutorialManager>();
            managers.AddComponent<InputManager>();

            var views = Child(uiCamera.gameObject, "Views");
            views.AddComponent<ViewManager>();
            views.AddComponent<UiAnimationEvent>();
            Child(views, "AchievementsView").AddComponent<AchievementsView>().gameObject.SetActive(false);
            Child(views, "AttackConfirmationView").AddComponent<AttackConfirmationView>().gameObject.SetActive(false);
            Child(views, "AttackReportView").AddComponent<AttackReportView>().gameObject.SetActive(false);

            var uiUser = managers.AddComponent<UiUser>();
            uiUser.LevelUpWindow = Child(uiCamera.gameObject, "LevelUp");
            uiUser.LevelUpWindow.SetActive(false);
            uiUser.LevelUpLabel = uiUser.LevelUpWindow.AddComponent<UILabel>();
        }

        private static void BuildUpdateGame()
        {
            var root = new GameObject("UI Root (2D)");
            Child(Child(Child(Child(root, "Camera"), "Anchor"), "Panel"), "text1").AddComponent<UILabel>().text =
                "A new version of the game is out.";
            root.AddComponent<UpdateGame>();
        }
    }
}
