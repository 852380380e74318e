/*
 * Tutorial step that points the player at the train-building button and waits for them to press
 * it. Play sends a start event, queues SetContinueCondition on TutorialManager with a 0.5 delay,
 * and shows a manual arrow at the ExploreNgui offset preset. The queued call lays a MirroredButton
 * over the NGUI button at BaseView/ButtonObject/buttons/buildingTrain. A press on the mirror runs
 * MirroredButtonClick, which fires the real button and then advances the tutorial. Reset sends the
 * completion event and removes every arrow and mirrored button, so nothing from this step is left
 * on screen.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Tutorial.Scripts;

namespace  Assets.Tutorial.Scripts
{
    public class TrainUnitSequence1_3 : ITutorialSequence
    {
        ///////////////////////////////////////////////////////////////////////Properties/////////////////////////////////////////////////////////////////////////

        ///////////////////////////////////////////////////////////////////////Fields/////////////////////////////////////////////////////////////////////////////

        ////////////////////////////////////////////////////////Unity Methods/////////////////////////////////////////////////////////////////////////////////

        ////////////////////////////////////////////////////////Public Methods////////////////////////////////////////////////////////////////////////////////

        public InteractivityParameters InteractivityParameters
        {
            get
            {
                // Each get builds and returns a new object, so callers never share one instance
                // between reads.
                var parameters = new InteractivityParameters();
                parameters.ContinueOnSkip = false;
                parameters.AnimationTime = 1f;
                parameters.BlockActionTime = 1f;
                parameters.AutoContinueAfter = 0f;

                return parameters;
            }
        }

        public void Play()
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "TutorialTrainUnit", GetType().Name);
            // The mirror is built by the queued action rather than here, so the NGUI button's
            // collider size and screen position are read when that action runs, not when Play
            // starts.
            TutorialManager.Instance.PerformSequenceAction(SetContinueCondition, 0.5f);

            TutorialUtilityArrows.AddArrow(TutorialUtilityConstants.ArrowType.Manual, TutorialUtilityArrows.GetOffset(TutorialUtilityArrows.OffsetPresets.ExploreNgui));
        }

        public void Reset() 
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "TutorialTrainUnit", GetType().Name);

            // Clearing both here means a step left early, for example by a jump to another
            // sequence, leaves no arrow and no invisible mirror still catching presses.
            TutorialUtilityArrows.ClearArrows();
            MirroredButtonsManager.ClearMirroredButtons();
        }

        ////////////////////////////////////////////////////////Private/Protected Methods////////////////////////////////////////////////////////////////

        private void SetContinueCondition()
        {
            var nguiButton = Init.Instance.UiObjectsRoot.FindChild("BaseView/ButtonObject/buttons/buildingTrain").gameObject;

            // The appended action below clicks the target itself.
            var settings = new MirroredButtonSettings
            {
                SourceCamera = ActionSourceCamera.NguiCamera,
                TargetRendererObject = nguiButton,
                AppendedActions = new List<UnityEngine.Events.UnityAction>() { MirroredButtonClick }
            };

            MirroredButtonsManager.CreateMirroredButton(settings);
        }
        private void MirroredButtonClick()
        {
            var nguiButton = Init.Instance.UiObjectsRoot.FindChild("BaseView/ButtonObject/buttons/buildingTrain").gameObject;
            // The mirror's RunNguiButton is left false, so MirroredButton does not click the
            // target by itself. This call is what presses the real button, and it runs before the
            // tutorial advances.
            nguiButton.GetComponent<UIButton>().OnClick();

            TutorialManager.Instance.PlaySequenceInvoke();
        }
    }
}
