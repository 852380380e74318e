using UnityEngine;

namespace Assets.Tutorial.Scripts
{
    public class TutorialManager : MonoBehaviour
    {
        public static TutorialManager Instance;

        public bool InTutorial;

        void Awake()
        {
            Instance = this;
        }

        public void PlaySequence(int index)
        {
        }
    }
}
