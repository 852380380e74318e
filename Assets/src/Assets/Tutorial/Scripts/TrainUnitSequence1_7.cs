/*
 * Non-interactive tutorial step that closes the unit view by itself and moves straight on. Play
 * sends the start event and queues CloseUnitView with a 0.5 delay. That call clicks the NGUI
 * button at Unit/close and then calls TutorialManager.PlaySequence with no argument to continue.
 * No arrow, mirror or press collider is set up, so the player has nothing to press here. Reset
 * only sends the completion event.
 */
using UnityEngine;
using Assets.Scripts;
using Assets.Tutorial.Scripts;

namespace  Assets.Tutorial.Scripts
{
    public class TrainUnitSequence1_7 : ITutorialSequence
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
        }

        public void Reset()
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "TutorialTrainUnit", GetType().Name);
        }

        ////////////////////////////////////////////////////////Private/Protected Methods////////////////////////////////////////////////////////////////

        private void SetContinueCondition()
        {
            TutorialManager.Instance.PerformSequenceAction(CloseUnitView, 0.5f);
        }
        private void CloseUnitView()
        {
            // The button is clicked in code rather than through a mirror, so no press is needed.
            // The unit view must still be open when the queued action fires, or the lookup finds
            // nothing.
            Init.Instance.UiObjectsRoot.FindChild("Unit/close").gameObject.GetComponent<UIButton>().OnClick();

            // This call takes no argument, unlike the index-based PlaySequence calls in
            // TrainUnitSequence1_4 and TrainUnitSequence1_6 that jump back.
            TutorialManager.Instance.PlaySequence();
        }
    }
}
