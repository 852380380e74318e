// The host's part: builds the scenes as the engine's scene files would hold them.
using Assets.MarkUX.ViewModels;
using System.Collections.Generic;
using Assets.Scripts;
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
            // Scenes are registered by name here, so Register must run before LoadScene, as
            // Program does.
            SceneManager.Builders["Main"] = BuildMain;
            SceneManager.Builders["UpdateGame"] = BuildUpdateGame;
        }

        /// <summary>
        /// Nested calls build a path: Child(Child(a, "Meter"), "Bar") gives the object a/Meter/Bar.
        /// </summary>
        public static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        private static void BuildMain()
        {
            // The MainCamera tag on this root object makes it the camera that Camera.main returns.
            var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            mainCamera.cullingMask = 5;
            // The UI camera sits under UI Root. The background, loading screen, views and level-up
            // window hang from it.
            var uiCamera = Child(new GameObject("UI Root"), "Camera").AddComponent<Camera>();
            Child(uiCamera.gameObject, "BackgroundBig").AddComponent<Visibility>();
            var loading = Child(uiCamera.gameObject, "Loading");
            // The loading screen's tween lasts half a second of stepped frames.
            loading.AddComponent<UITweener>().duration = 0.5f;
            // The Bar sprite is set to Filled, so its fillAmount can draw the meter's progress.
            Child(Child(loading, "Meter"), "Bar").AddComponent<UISprite>().type = UISprite.Type.Filled;

            var managers = new GameObject("Managers");
            var init = managers.AddComponent<Init>();
            init.mainCamera = mainCamera;
            init.uiCamera = uiCamera;
            // Every run gets the same host choice and the same login value.
            init.AzureHost = AzureHost.ServiceFabricLocal;
            init.loginUnique = "dev-player";
            managers.AddComponent<Scrolling>();
            managers.AddComponent<TutorialManager>();
            managers.AddComponent<InputManager>();

            var views = Child(uiCamera.gameObject, "Views");
            // ViewManager sits on Views, and its children are named after their view classes so
            // OpenView<T> can find them. Each view starts inactive until it is opened.
            views.AddComponent<ViewManager>();
            views.AddComponent<UiAnimationEvent>();
            Child(views, "AchievementsView").AddComponent<AchievementsView>().gameObject.SetActive(false);
            Child(views, "AttackConfirmationView").AddComponent<AttackConfirmationView>().gameObject.SetActive(false);
            Child(views, "AttackReportView").AddComponent<AttackReportView>().gameObject.SetActive(false);

            managers.AddComponent<AudioHandler>();
            managers.AddComponent<GridPlacer>();
            managers.AddComponent<LocalNotificationManager>();
            BuildTutorialObjects(uiCamera.gameObject, managers);

            // The level-up window starts hidden, and its label sits on the window object itself.
            var uiUser = managers.AddComponent<UiUser>();
            uiUser.LevelUpWindow = Child(uiCamera.gameObject, "LevelUp");
            uiUser.LevelUpWindow.SetActive(false);
            uiUser.LevelUpLabel = uiUser.LevelUpWindow.AddComponent<UILabel>();
        }

        private static UIButton Button(GameObject parent, string name)
        {
            var button = Child(parent, name);
            // Every button gets a 120 by 60 box collider alongside its UIButton.
            button.AddComponent<BoxCollider>().size = new Vector3(120, 60, 0);
            return button.AddComponent<UIButton>();
        }

        /// <summary>
        /// The base's train button, the unit view with its popup, the canvas for mirrored buttons,
        /// the effects camera, the press collider and the tutorial character.
        /// </summary>
        private static void BuildTutorialObjects(GameObject uiCamera, GameObject managers)
        {
            // The train button's path under the camera is
            // BaseView/ButtonObject/buttons/buildingTrain; a click on it calls Units.Open.
            var trainButton = Button(Child(Child(Child(uiCamera, "BaseView"), "ButtonObject"), "buttons"), "buildingTrain");
            var unitView = Child(uiCamera, "Unit");
            var units = unitView.AddComponent<Units>();
            units.SelectorPopup = Child(unitView, "selectorPopup");
            // Clicks reach Units only through these delegates, which open and close the view,
            // train the selected unit and cancel the selection.
            trainButton.onClick.Add(new EventDelegate(units.Open));
            Button(Child(unitView, "bottomSection"), "Soldier");
            Button(unitView, "close").onClick.Add(new EventDelegate(units.Close));
            Button(units.SelectorPopup, "buildButton").onClick.Add(new EventDelegate(units.TrainSelectedUnit));
            Button(units.SelectorPopup, "cancelButton").onClick.Add(new EventDelegate(units.CancelSelection));
            // The popup and the view are hidden after their buttons are wired, so both start
            // closed.
            units.SelectorPopup.SetActive(false);
            unitView.SetActive(false);

            var canvas = new GameObject("Canvas");
            canvas.AddComponent<Canvas>();
            // The 1920 by 1080 size matches the Screen width and height.
            canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
            canvas.AddComponent<UiCanvas>();
            Child(canvas, "TempButtonsRoot");
            new GameObject("EffectsCamera").AddComponent<Camera>().gameObject.AddComponent<UiEffectsCamera>();
            new GameObject("PressCollider").AddComponent<PressCollider>();

            var character = new GameObject("Character");
            // Entering Action_AngryTalk runs GetTransitionTarget, because Animator.Play tells each
            // behaviour listed under the state's name.
            character.AddComponent<Animator>().StateBehaviours["Action_AngryTalk"] =
                new List<StateMachineBehaviour> { new GetTransitionTarget() };
            // The character starts hidden. ConversationManager gets the character and the label on
            // its Speech child.
            character.SetActive(false);
            var conversation = managers.AddComponent<ConversationManager>();
            conversation.Character = character;
            conversation.SpeechLabel = Child(character, "Speech").AddComponent<UILabel>();
        }

        /// <summary>
        /// Builds the "UpdateGame" scene: a notice label at UI Root (2D)/Camera/Anchor/Panel/text1
        /// and the UpdateGame component on the root.
        /// </summary>
        private static void BuildUpdateGame()
        {
            var root = new GameObject("UI Root (2D)");
            Child(Child(Child(Child(root, "Camera"), "Anchor"), "Panel"), "text1").AddComponent<UILabel>().text =
                "A new version of the game is out.";
            root.AddComponent<UpdateGame>();
        }
    }
}
