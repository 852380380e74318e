/*
 * Runs the train-unit tutorial end to end and tests its helpers: mirrored buttons, arrows, and the
 * conversation character's idle and voice behaviour. Tutorial progress is read from the analytics
 * event list, where each step logs a Progression:Start event. WaitForStep counts those events, and
 * ClickMirrored and Press wait until input is unblocked before clicking. StartTutorial clears the
 * events, starts a tutorial game and waits for step 1_3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Assets.Tutorial.Scripts;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Example;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// times lets a test wait for a step reached again after going back, since each visit logs
    /// another start event.
    /// </summary>
    private static void WaitForStep(string step, int times = 1)
    {
        Assert.True(Game.RunUntil(() => GameAnalytics.Events.Count(e => e == "Progression:Start:TutorialTrainUnit:TrainUnitSequence" + step) >= times, 30f));
    }

    private static void ClickMirrored(int index)
    {
        // The wait covers both the input block and the button at that index not existing yet.
        Assert.True(Game.RunUntil(() => !TutorialManager.BlockInput && MirroredButtonsManager.MirroredButtons.Count > index));
        MirroredButtonsManager.MirroredButtons[index].OnPointerClick(new PointerEventData());
    }

    private static void Press()
    {
        Assert.True(Game.RunUntil(() => !TutorialManager.BlockInput));
        PressCollider.Instance.OnPointerClick(new PointerEventData());
    }

    private static Game StartTutorial()
    {
        GameAnalytics.Events.Clear();
        // Waiting for 1_3 makes it the first step every tutorial test acts on.
        var game = new Game(tutorial: true);
        game.Started();
        WaitForStep("1_3");
        return game;
    }

    [Fact]
    public void TheTrainUnitTutorialRunsToTheEndOnceAndIsRecorded()
    {
        using (var game = StartTutorial())
        {
            var trainClicks = 0;
            // A counter on the real train button shows that the mirrored button forwards its click
            // exactly once.
            GameObject.Find("/UI Root/Camera/BaseView/ButtonObject/buttons/buildingTrain").GetComponent<UIButton>().onClick.Add(new EventDelegate(() => trainClicks++));
            ClickMirrored(0);
            WaitForStep("1_4");
            Assert.Equal(1, trainClicks);
            Assert.True(Units.Instance.gameObject.activeSelf);
            ClickMirrored(0);
            WaitForStep("1_5");
            Assert.True(Units.Instance.SelectorPopup.activeSelf);
            // Step 1_5 shows the unit selector and puts the second train-unit line in the speech
            // label.
            Assert.Equal(CharacterLines.GeneralLines_TrainUnit[1].Text, ConversationManager.Instance.SpeechLabel.text);
            Press();
            WaitForStep("1_6");
            ClickMirrored(0);
            // The click at 1_6 trains one unit and closes the units window. The test then waits
            // for 1_8, so 1_7 needs no input.
            WaitForStep("1_8");
            Assert.Single(Units.Instance.Training);
            Assert.False(Units.Instance.gameObject.activeSelf);
            Press();
            WaitForStep("1_9");

            // After 1_9 the tutorial has ended and is marked as played. Every step from 1_3 to 1_9
            // has a Progression:Complete event.
            Assert.False(TutorialManager.Instance.InTutorial);
            Assert.True(TutorialTriggerConditions.IsTutorialPlayed(ExtendedTutorial.TrainUnits));
            foreach (var step in new[] { "1_3", "1_4", "1_5", "1_6", "1_7", "1_8", "1_9" })
                Assert.Contains("Progression:Complete:TutorialTrainUnit:TrainUnitSequence" + step, GameAnalytics.Events);

            // Reloading the main scene does not bring the tutorial back, because it is recorded as
            // played.
            SceneManager.LoadScene("Main");
            EngineHost.Step(0);
            game.Started();
            Assert.False(TutorialManager.Instance.InTutorial);
        }
    }

    [Fact]
    public void CloseAndCancelGoBackAStep()
    {
        using (StartTutorial())
        {
            ClickMirrored(0);
            WaitForStep("1_4");
            // At 1_4 the second mirrored button goes back to 1_3, which starts for the second
            // time, and hides the units window. At 1_6 it goes back to 1_4, which then starts for
            // the third time.
            ClickMirrored(1);
            WaitForStep("1_3", 2);
            Assert.False(Units.Instance.gameObject.activeSelf);

            ClickMirrored(0);
            WaitForStep("1_4", 2);
            ClickMirrored(0);
            WaitForStep("1_5");
            Press();
            WaitForStep("1_6");
            ClickMirrored(1);
            WaitForStep("1_4", 3);
        }
    }

    [Fact]
    public void MirroredButtonsClickTheirTargetAfterTheDelayAndFollowTheCamera()
    {
        using (var game = new Game())
        {
            game.Started();
            var target = GameObject.Find("/UI Root/Camera/BaseView/ButtonObject/buttons/buildingTrain");
            target.transform.position = new Vector3(96, 54, 0);
            var order = new List<string>();
            target.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => order.Add("ngui")));
            var uiTarget = Scenes.Child(target, "ui");
            uiTarget.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() => order.Add("ui"));

            var button = MirroredButtonsManager.CreateMirroredButton(new MirroredButtonSettings
            {
                TargetRendererObject = target, SourceCamera = ActionSourceCamera.NguiCamera, ClickDelay = 0.5f, RunNguiButton = true,
                AppendedActions = new List<UnityEngine.Events.UnityAction> { () => order.Add("a"), () => order.Add("b") }
            });
            // The target at 96,54 puts the mirrored button at anchored position 1056,594 with a
            // width of 120.
            Assert.Equal(120f, button.GetComponent<RectTransform>().sizeDelta.x);
            Assert.Equal(1056f, button.GetComponent<RectTransform>().anchoredPosition.x);
            Assert.Equal(594f, button.GetComponent<RectTransform>().anchoredPosition.y);

            // A click while input is blocked is dropped, not delayed, so after a full second
            // nothing has run.
            TutorialManager.BlockInput = true;
            button.OnPointerClick(new PointerEventData());
            TutorialManager.BlockInput = false;
            Game.RunUntil(() => false, 1f);
            Assert.Empty(order);

            // An accepted click waits for the 0.5 s ClickDelay. Nothing has run at 0.4 s, and by
            // 0.6 s the NGUI button's handler has run, followed by the appended actions in list
            // order.
            button.OnPointerClick(new PointerEventData());
            Game.RunUntil(() => false, 0.4f);
            Assert.Empty(order);
            Game.RunUntil(() => false, 0.2f);
            Assert.Equal(new[] { "ngui", "a", "b" }, order);

            // With RunUnityUiButton the click goes to the Unity UI Button on TargetButtonObject.
            // No delay is set, and the click has fired within 0.1 s.
            var uiButton = MirroredButtonsManager.CreateMirroredButton(new MirroredButtonSettings
            {
                TargetRendererObject = target, TargetButtonObject = uiTarget, SourceCamera = ActionSourceCamera.NguiCamera, RunUnityUiButton = true
            });
            uiButton.OnPointerClick(new PointerEventData());
            Game.RunUntil(() => false, 0.1f);
            Assert.Equal("ui", order.Last());

            // Both buttons share the same target, yet removing by target drops only one of them.
            // ClearMirroredButtons empties the list, and the button objects are destroyed by the
            // next frame.
            MirroredButtonsManager.RemoveMirroredButton(target);
            Assert.Single(MirroredButtonsManager.MirroredButtons);
            MirroredButtonsManager.ClearMirroredButtons();
            Assert.Empty(MirroredButtonsManager.MirroredButtons);
            Game.RunUntil(() => false, 0.1f);
            Assert.True(button == null && uiButton == null);
        }
    }

    [Fact]
    public void ArrowsArePlacedByTypeShownAfterTheirDelayAndCleared()
    {
        using (var game = new Game())
        {
            game.Started();
            var target = new GameObject("Target");
            target.transform.position = new Vector3(10, 20, 0);
            // The Manual arrow takes a preset offset as its position and stays hidden for its
            // one-second delay. The Ui, UiCanvas and World arrows are placed relative to the
            // target at 10,20, and the World arrow ends up 2,5 away from it.
            var offset = TutorialUtilityArrows.GetOffset(TutorialUtilityArrows.OffsetPresets.ExploreNgui);
            TutorialUtilityArrows.AddArrow(TutorialUtilityConstants.ArrowType.Manual, offset, delay: 1);
            TutorialUtilityArrows.AddArrow(TutorialUtilityConstants.ArrowType.Ui, new Vector3(1, 2, 0), target);
            TutorialUtilityArrows.AddArrow(TutorialUtilityConstants.ArrowType.UiCanvas, new Vector3(1, 2, 3), target);
            TutorialUtilityArrows.AddArrow(TutorialUtilityConstants.ArrowType.World, TutorialUtilityArrows.GetOffset(TutorialUtilityArrows.OffsetPresets.Building), target);

            var arrows = TutorialUtilityArrows.ArrowList.ToList();
            // Positions are compared through Vector3.ToString, which rounds to one decimal.
            Assert.Equal("(153.6, -324.0, 1.0)", arrows[0].transform.position.ToString());
            Assert.Equal("(11.0, 22.0, 1.0)", arrows[1].transform.position.ToString());
            Assert.Equal("(11.0, 22.0, 3.0)", arrows[2].transform.localPosition.ToString());
            Assert.Equal("(12.0, 25.0, 0.0)", arrows[3].transform.position.ToString());
            Assert.False(arrows[0].gameObject.activeSelf);
            Game.RunUntil(() => false, 1.1f);
            Assert.True(arrows[0].gameObject.activeSelf);

            // ClearArrows can be called twice in a row. The list is empty afterwards, and the
            // arrow objects are gone after a frame.
            TutorialUtilityArrows.ClearArrows();
            TutorialUtilityArrows.ClearArrows();
            Game.RunUntil(() => false, 0.1f);
            Assert.Empty(TutorialUtilityArrows.ArrowList);
            Assert.All(arrows, a => Assert.True(a == null));
        }
    }

    [Fact]
    public async Task TheCharacterPicksANewIdleAndPlaysItsVoice()
    {
        using (var game = new Game())
        {
            game.Started();
            // Entering Idle after Action_AngryTalk sets the Idle integer, which is nonzero the
            // first time. With IdleAnimationCount set to 1, it comes out 0 on both later passes.
            var animator = ConversationManager.Instance.Character.GetComponent<Animator>();
            animator.Play("Action_AngryTalk");
            animator.Play("Idle");
            Assert.NotEqual(0, animator.GetInteger("Idle"));
            ConversationManager.Instance.IdleAnimationCount = 1;
            for (int i = 0; i < 2; i++)
            {
                animator.Play("Action_AngryTalk");
                // Idle is entered on a worker thread with a five-second limit, so a handler that
                // never returns fails the test instead of hanging it.
                await Task.Run(() => animator.Play("Idle")).WaitAsync(TimeSpan.FromSeconds(5));
                Assert.Equal(0, animator.GetInteger("Idle"));
            }

            // The voice AudioSource is read from the handler's private channel map so its clip and
            // volume can be inspected.
            var voice = ((Dictionary<AudioChannel, AudioSource>) typeof(AudioHandler)
                .GetField("_channels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AudioHandler.Instance))[AudioChannel.Voice];
            var withClip = new PlayAudioOnEnter { BehaviourAudio = new AudioClip { name = "TrainUnit_0" }, ClipVolume = 0.3f };
            animator.StateBehaviours["Talk"] = new List<StateMachineBehaviour> { withClip };
            animator.StateBehaviours["Silent"] = new List<StateMachineBehaviour> { new PlayAudioOnEnter() };
            // 0.8 is the channel level. Entering Talk plays its clip at ClipVolume 0.3, and moving
            // on to Silent, which has no clip, brings the volume back to 0.8.
            AudioHandler.Instance.SetAudioChannelVolume(AudioChannel.Voice, 0.8f);

            animator.Play("Talk");
            Assert.True(voice.isPlaying);
            Assert.Equal("TrainUnit_0", voice.clip.name);
            Assert.Equal(0.3f, voice.volume);
            animator.Play("Silent");
            Assert.Equal(0.8f, voice.volume);
            // A transition enters the next state before it leaves the last.
            var next = new PlayAudioOnEnter { BehaviourAudio = new AudioClip { name = "TrainUnit_1" }, ClipVolume = 0.5f };
            withClip.OnStateEnter(animator, new AnimatorStateInfo(), 0);
            next.OnStateEnter(animator, new AnimatorStateInfo(), 0);
            withClip.OnStateExit(animator, new AnimatorStateInfo(), 0);
            // Exiting the earlier state does not undo the newer clip's 0.5. The channel returns to
            // 0.8 only when the later state exits.
            Assert.Equal(0.5f, voice.volume);
            next.OnStateExit(animator, new AnimatorStateInfo(), 0);
            Assert.Equal(0.8f, voice.volume);
            // After the voice is stopped, entering Idle leaves it silent and the volume at the
            // channel level.
            voice.Stop();
            animator.Play("Idle");
            Assert.False(voice.isPlaying);
            Assert.Equal(0.8f, voice.volume);
        }
    }
}
