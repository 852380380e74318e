using System.Collections.Generic;
using UnityEngine;

namespace Assets.Tutorial.Scripts
{
    /// <summary>
    /// A line of the tutorial character: its text and the name of its voice clip.
    /// </summary>
    public class CharacterLine
    {
        public string Text;
        public string Voice;
    }

    public static class CharacterLines
    {
        public static readonly List<CharacterLine> GeneralLines_TrainUnit = new List<CharacterLine>
        {
            new CharacterLine { Text = "The barracks are ready.", Voice = "TrainUnit_0" },
            new CharacterLine { Text = "Good. Now train a soldier to guard the base.", Voice = "TrainUnit_1" },
            new CharacterLine { Text = "Well done. More soldiers, more safety.", Voice = "TrainUnit_2" }
        };
    }

    /// <summary>
    /// Shows the tutorial character, speaks its lines and picks its idle animations.
    /// </summary>
    public class ConversationManager : MonoBehaviour
    {
        public static ConversationManager Instance;

        public GameObject Character;
        public UILabel SpeechLabel;
        public int IdleAnimationCount = 3;

        void Awake()
        {
            Instance = this;
        }

        public void RevealCharacter()
        {
            Character.SetActive(true);
        }

        public void HideCharacter()
        {
            Character.SetActive(false);
        }

        public void SpeakLine(CharacterLine line, string animation)
        {
            SpeechLabel.text = line.Text;
            AudioHandler.Instance.VoiceManager.PlayVoice(line.Voice);
            Character.GetComponent<Animator>().Play(animation);
        }

        /// <summary>
        /// Sets the animator's Idle parameter to an idle animation other than the current one, or to
        /// the only one there is.
        /// </summary>
        public void RandomizeIdleAnimation()
        {
            var animator = Character.GetComponent<Animator>();
            int idle;
            do
            {
                idle = Random.Range(0, IdleAnimationCount);
            } while (IdleAnimationCount > 1 && idle == animator.GetInteger("Idle"));
            animator.SetInteger("Idle", idle);
        }
    }
}
