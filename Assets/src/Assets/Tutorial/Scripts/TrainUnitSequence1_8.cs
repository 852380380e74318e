/*
 * Spoken step that runs after the unit view closes: the guide says entry 2 of the train-unit
 * lines, and a press anywhere continues. Play sends the start event, enables the press collider,
 * clears the grid placer's selection, then reveals the character and starts the line. Reset sends
 * the completion event, stops the voice channel and hides the character, the same teardown as
 * TrainUnitSequence1_5.
 */
using UnityEngine;
using Assets.Scripts;
using Assets.Tutorial.Scripts;

namespace Assets.Tutorial.Scripts
{
    public class TrainUnitSequence1_8 : ITutorialSequence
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
                parameters.BlockActionTime = 1f;
                parameters.AutoContinueAfter = 0f;

                return parameters;
            }
        }

        public void Play()
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "TutorialTrainUnit", GetType().Name);

            SetContinueCondition();

            // Of the train-unit steps shown, this is the only one that touches GridPlacer. It
            // clears the current selection before the character speaks.
            GridPlacer.Instance.ResetSelection();

            ConversationManager.Instance.RevealCharacter();
            ConversationManager.Instance.SpeakLine(CharacterLines.GeneralLines_TrainUnit[2], "Action_AngryTalk");
        }

        public void Reset()
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "TutorialTrainUnit", GetType().Name);

            AudioHandler.Instance.StopAudioChannel(AudioChannel.Voice);
            ConversationManager.Instance.HideCharacter();
        }

        ////////////////////////////////////////////////////////Private/Protected Methods////////////////////////////////////////////////////////////////

        private void SetContinueCondition()
        {
            // This is the same continue condition as TrainUnitSequence1_5: a press anywhere on the
            // collider advances the tutorial.
            PressCollider.Instance.UsePressCollider(true);
        }

    }
}
