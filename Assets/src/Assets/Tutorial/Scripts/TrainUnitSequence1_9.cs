/*
 * Final step of the train-unit tutorial, which ends the tutorial rather than showing anything.
 * Play sends the start and completion analytics events together, sets the current sequence list to
 * null, and marks ExtendedTutorial.TrainUnits as played. It then clears InExtendedTutorial and
 * queues UIManager.UnblockInputs with a 0.5 delay. Reset and SetContinueCondition are empty, so
 * nothing waits for a press.
 */
using UnityEngine;
using Rivality.Shared.Enums;
using Assets.Scripts;
using Assets.Tutorial.Scripts;

namespace  Assets.Tutorial.Scripts
{
    public class TrainUnitSequence1_9 : ITutorialSequence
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
                parameters.BlockActionTime = 1f;
                parameters.AutoContinueAfter = 0f;

                return parameters;
            }
        }

        public void Play()
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "TutorialTrainUnit", GetType().Name);
            // Complete is sent here in Play because Reset in this step does nothing.
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "TutorialTrainUnit", GetType().Name);

            TutorialManager.Instance.CurrentSequenceList = null;

            // Now the last sequence has been played
            TutorialTriggerConditions.SetTutorialPlayed(ExtendedTutorial.TrainUnits);
            TutorialManager.Instance.InExtendedTutorial = false;

            // This lifts input blocking, including the block set in TrainUnitSequence1_6's Reset,
            // which no step in between undoes, so the player gets control back once the tutorial
            // is over.
            TutorialManager.Instance.PerformSequenceAction(UnblockInputs, 0.5f);
        }
        private void UnblockInputs()
        {
            UIManager.UnblockInputs();
        }

        public void Reset()
        {
        }

        ////////////////////////////////////////////////////////Private/Protected Methods////////////////////////////////////////////////////////////////

        private void SetContinueCondition()
        {
        }
    }
}
