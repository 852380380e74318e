/*
 * Spoken tutorial step: the guide character appears and says entry 1 of
 * CharacterLines.GeneralLines_TrainUnit with the Action_AngryTalk animation name, and a press
 * anywhere on screen moves on. Play sends the start event, turns on the full-screen press
 * collider, then reveals the character and starts the line. No arrows or mirrored buttons are
 * used. Reset sends the completion event, stops whatever is still playing on the voice channel and
 * hides the character.
 */
using UnityEngine;
using Assets.Scripts;
using Assets.Tutorial.Scripts;

namespace  Assets.Tutorial.Scripts
{
    public class TrainUnitSequence1_5 : ITutorialSequence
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
            ConversationManager.Instance.RevealCharacter();
            // The index picks which train-unit line is spoken; TrainUnitSequence1_8 uses index 2
            // for its own line.
            ConversationManager.Instance.SpeakLine(CharacterLines.GeneralLines_TrainUnit[1], "Action_AngryTalk");
        }

        public void Reset()
        {
            // Analytics code
            AnalyticsManager.SendProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "TutorialTrainUnit", GetType().Name);

            // Stopping the voice channel cuts the line off when the player presses before it
            // finishes, so the line does not run into the next step.
            AudioHandler.Instance.StopAudioChannel(AudioChannel.Voice);
            ConversationManager.Instance.HideCharacter();
        }

        ////////////////////////////////////////////////////////Private/Protected Methods////////////////////////////////////////////////////////////////

        private void SetContinueCondition()
        {
            // A press anywhere continues.
            PressCollider.Instance.UsePressCollider(true);
        }
    }
}
