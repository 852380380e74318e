/*
 * Tutorial step inside the unit view that asks the player to pick the Soldier and also offers a
 * way out through the close button. Play sends a start event, calls SetContinueCondition, which
 * queues MirrorSoldierAndCloseButtons with a 0.5 delay, and adds a manual arrow at the SoldierNgui
 * preset with a delay of 1. That call creates two mirrored buttons. The Soldier mirror selects the
 * Soldier unit and advances to the next sequence. The close mirror clicks the real close button
 * and jumps back to TrainUnitSequence1_3, so the player must press the train-building button
 * again. Reset sends the completion event and clears the arrows and mirrors.
 */
using UnityEngine;
using System.Collections.Generic;
using Rivality.Shared.Enums;
using Assets.Scripts;
using Assets.Tutorial.Scripts;

namespace  Assets.Tutorial.Scripts
{
    public class TrainUnitSequence1_4 : ITutorialSequence
    {
        ///////////////////////////////////////////////////////////////////////Properties/////////////////////////////////////////////////////////////////////////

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
                parameters.BlockActionTime = 2f;
                parameters.AutoContinueAfter = 0f;

                return parameters;
            }
        }

        public void Play()
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "TutorialTrainUnit", GetType().Name);

            SetContinueCondition();

            TutorialUtilityArrows.AddArrow(TutorialUtilityConstants.ArrowType.Manual, TutorialUtilityArrows.GetOffset(TutorialUtilityArrows.OffsetPresets.SoldierNgui), delay: 1);
        }

        public void Reset() 
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "TutorialTrainUnit", GetType().Name);

            TutorialUtilityArrows.ClearArrows();
            MirroredButtonsManager.ClearMirroredButtons();
        }

        ////////////////////////////////////////////////////////Private/Protected Methods////////////////////////////////////////////////////////////////

        private void SetContinueCondition()
        {
            TutorialManager.Instance.PerformSequenceAction(MirrorSoldierAndCloseButtons, 0.5f);
        }
        private void MirrorSoldierAndCloseButtons()
        {
            // Both paths sit under Unit, so the unit view must already be open when the queued
            // action runs; if FindChild finds nothing, reading .gameObject throws.
            var nguiButtonSoldier = Init.Instance.UiObjectsRoot.FindChild("Unit/bottomSection/Soldier").gameObject;
            var nguiButtonClose = Init.Instance.UiObjectsRoot.FindChild("Unit/close").gameObject;

            var settings = new MirroredButtonSettings
            {
                SourceCamera = ActionSourceCamera.NguiCamera,
                TargetRendererObject = nguiButtonSoldier,
                AppendedActions = new List<UnityEngine.Events.UnityAction> { SelectSoldier, () => TutorialManager.Instance.PlaySequenceInvoke() }
            };
            MirroredButtonsManager.CreateMirroredButton(settings);

            settings = new MirroredButtonSettings
            {
                SourceCamera = ActionSourceCamera.NguiCamera,
                TargetRendererObject = nguiButtonClose,
                AppendedActions = new List<UnityEngine.Events.UnityAction>()
                {
                    nguiButtonClose.GetComponent<UIButton>().OnClick,
                    () => TutorialManager.Instance.PlaySequence(TutorialManager.Instance.GetIndexOfSequence(new TrainUnitSequence1_3()))
                }
            };
            MirroredButtonsManager.CreateMirroredButton(settings);
        }
        private void SelectSoldier()
        {
            // Only ObjectId is filled in. The item is built just to tell SelectSpecificUnit which
            // unit type to select.
            var unitItem = new UnitItem
            {
                Data = new ClientWorldObject
                {
                    ObjectId = GameObjectId.Soldier
                }
            };

            Units.Instance.SelectSpecificUnit(unitItem);
        }
    }
}
