/*
 * Tutorial step on the unit selector popup that asks the player to confirm training and lets them
 * back out. SetContinueCondition queues two actions on TutorialManager: at 0.5 it mirrors the
 * popup's build and cancel buttons, and at 1.5 it lifts the input block. The build mirror has
 * RunNguiButton set, so MirroredButton clicks the real build button before the appended
 * PlaySequenceInvoke advances. The cancel mirror clicks nothing real and instead restarts the
 * tutorial at TrainUnitSequence1_4 to pick the Soldier again. Reset sends the completion event,
 * clears arrows and mirrors, and blocks MarkUx, World and NGUI input.
 */
using UnityEngine;
using System.Collections.Generic;
using Rivality.Shared.Enums;
using Assets.Scripts;
using Assets.Tutorial.Scripts;

namespace  Assets.Tutorial.Scripts
{
    public class TrainUnitSequence1_6 : ITutorialSequence
    {
        ///////////////////////////////////////////////////////////////////////Properties/////////////////////////////////////////////////////////////////////////

        ///////////////////////////////////////////////////////////////////////Fields/////////////////////////////////////////////////////////////////////////////

        ///////////////////////////////////////////////////////////////////////Fields/////////////////////////////////////////////////////////////////////////////

        ////////////////////////////////////////////////////////Unity Methods/////////////////////////////////////////////////////////////////////////////////

        ////////////////////////////////////////////////////////Public Methods////////////////////////////////////////////////////////////////////////////////

        public InteractivityParameters InteractivityParameters
        {
            get
            {
                var parameters = new InteractivityParameters();
                parameters.ContinueOnSkip = false;
                parameters.AnimationTime = 2f;
                parameters.BlockActionTime = 1.5f;
                parameters.AutoContinueAfter = 0f;

                return parameters;
            }
        }

        public void Play()
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "TutorialTrainUnit", GetType().Name);

            SetContinueCondition();

            TutorialUtilityArrows.AddArrow(TutorialUtilityConstants.ArrowType.Manual, TutorialUtilityArrows.GetOffset(TutorialUtilityArrows.OffsetPresets.UnitBuildNgui), delay: 1);
        }

        public void Reset()
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "TutorialTrainUnit", GetType().Name);

            TutorialUtilityArrows.ClearArrows();
            // Input stays blocked after this step ends. A later UIManager.UnblockInputs call lifts
            // it, such as the one TrainUnitSequence1_9 queues; neither TrainUnitSequence1_7 nor
            // TrainUnitSequence1_8 makes that call.
            UIManager.BlockInput(new List<BlockInputType> { BlockInputType.MarkUx, BlockInputType.World, BlockInputType.Ngui });
            MirroredButtonsManager.ClearMirroredButtons();
        }

        ////////////////////////////////////////////////////////Private/Protected Methods////////////////////////////////////////////////////////////////

        private void SetContinueCondition()
        {
            TutorialManager.Instance.PerformSequenceAction(MirrorTrainAndCancelButtons, 0.5f);
            // This call has the larger delay argument (1.5 against 0.5), so input is unblocked
            // only after both mirrors have been created.
            TutorialManager.Instance.PerformSequenceAction(UnblockInputs, 1.5f);
        }
        private void MirrorTrainAndCancelButtons()
        {
            var nguiButtonTrain = Init.Instance.UiObjectsRoot.FindChild("Unit/selectorPopup/buildButton").gameObject;
            var nguiButtonCancel = Init.Instance.UiObjectsRoot.FindChild("Unit/selectorPopup/cancelButton").gameObject;

            var settings = new MirroredButtonSettings
            {
                RunNguiButton = true,
                SourceCamera = ActionSourceCamera.NguiCamera,
                TargetRendererObject = nguiButtonTrain,
                AppendedActions = new List<UnityEngine.Events.UnityAction> { TutorialManager.Instance.PlaySequenceInvoke }
            };
            MirroredButtonsManager.CreateMirroredButton(settings);
            settings = new MirroredButtonSettings
            {
                SourceCamera = ActionSourceCamera.NguiCamera,
                TargetRendererObject = nguiButtonCancel,
                AppendedActions = new List<UnityEngine.Events.UnityAction> { ReturnToSoldierStep }
            };
            MirroredButtonsManager.CreateMirroredButton(settings);
        }
        private void UnblockInputs()
        {
            UIManager.UnblockInputs();
        }
        private void ReturnToSoldierStep()
        {
            TutorialManager.Instance.PlaySequence(TutorialManager.Instance.GetIndexOfSequence(new TrainUnitSequence1_4()));
        }
    }
}
