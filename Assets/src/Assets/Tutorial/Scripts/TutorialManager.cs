using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Tutorial.Scripts
{
    /// <summary>
    /// Plays the current list of tutorial steps, applying each step's interactivity parameters.
    /// The train-unit steps are set going while that tutorial has not been played.
    /// </summary>
    public class TutorialManager : MonoBehaviour
    {
        public static TutorialManager Instance;

        /// <summary>
        /// True while a step blocks input.
        /// </summary>
        public static bool BlockInput;

        public List<ITutorialSequence> CurrentSequenceList;
        public bool InExtendedTutorial;

        private int _currentIndex = -1;
        private int _stepVersion;

        public bool InTutorial
        {
            get { return CurrentSequenceList != null; }
        }

        void Awake()
        {
            Instance = this;
            BlockInput = false;

            if (!TutorialTriggerConditions.IsTutorialPlayed(ExtendedTutorial.TrainUnits))
            {
                CurrentSequenceList = new List<ITutorialSequence>
                {
                    new TrainUnitSequence1_3(), new TrainUnitSequence1_4(), new TrainUnitSequence1_5(), new TrainUnitSequence1_6(),
                    new TrainUnitSequence1_7(), new TrainUnitSequence1_8(), new TrainUnitSequence1_9()
                };
                InExtendedTutorial = true;
            }
        }

        public void PlaySequence()
        {
            PlaySequence(_currentIndex + 1);
        }

        /// <summary>
        /// Resets the step being left and plays the one at index; a negative index plays the current
        /// step, or the first.
        /// </summary>
        public void PlaySequence(int index)
        {
            if (CurrentSequenceList == null)
                return;

            if (index < 0)
                index = Math.Max(_currentIndex, 0);
            if (_currentIndex >= 0 && _currentIndex < CurrentSequenceList.Count)
                CurrentSequenceList[_currentIndex].Reset();
            if (CurrentSequenceList == null || index >= CurrentSequenceList.Count)
                return;

            _stepVersion++;
            _currentIndex = index;
            var sequence = CurrentSequenceList[index];
            var parameters = sequence.InteractivityParameters;

            BlockInput = true;
            CancelInvoke("UnblockInput");
            Invoke("UnblockInput", parameters.BlockActionTime);
            if (parameters.AutoContinueAfter > 0)
                PerformSequenceAction(PlaySequence, parameters.AutoContinueAfter);

            Debugger.Info("Playing " + sequence.GetType().Name, Debugger.LogCategory.Tutorial);
            sequence.Play();
        }

        /// <summary>
        /// Plays the next step on the next frame.
        /// </summary>
        public void PlaySequenceInvoke()
        {
            Invoke("PlaySequence", 0f);
        }

        /// <summary>
        /// Runs action after delay seconds, unless the step has changed by then.
        /// </summary>
        public void PerformSequenceAction(UnityAction action, float delay)
        {
            StartCoroutine(PerformAfter(action, delay, _stepVersion));
        }

        public int GetIndexOfSequence(ITutorialSequence sequence)
        {
            return CurrentSequenceList.FindIndex(s => s.GetType() == sequence.GetType());
        }

        private IEnumerator PerformAfter(UnityAction action, float delay, int stepVersion)
        {
            yield return new WaitForSeconds(delay);

            if (stepVersion == _stepVersion)
                action();
        }

        private void UnblockInput()
        {
            BlockInput = false;
        }
    }
}
