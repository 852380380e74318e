// Stand-in for the game engine's animator: states with behaviours that are told when a state is
// entered and left.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public string name;
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The behaviours of each state, as the animator controller would hold them.
        /// </summary>
        public readonly Dictionary<string, List<StateMachineBehaviour>> StateBehaviours =
            new Dictionary<string, List<StateMachineBehaviour>>();

        private AnimatorStateInfo _current;
        private readonly Dictionary<string, int> _integers = new Dictionary<string, int>();

        /// <summary>
        /// Any name is stored here; Unity warns when the controller lacks the parameter.
        /// </summary>
        public void SetInteger(string name, int value)
        {
            _integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return _integers.TryGetValue(name, out value) ? value : 0;
        }

        /// <summary>
        /// Behaviours are told at once, inside Play, always with layer 0; Unity calls them during
        /// later animator updates.
        /// </summary>
        public void Play(string stateName)
        {
            Tell(_current, false);
            _current = new AnimatorStateInfo { name = stateName };
            Tell(_current, true);
        }

        private void Tell(AnimatorStateInfo state, bool enter)
        {
            List<StateMachineBehaviour> behaviours;
            if (state.name == null || !StateBehaviours.TryGetValue(state.name, out behaviours))
                return;
            foreach (var behaviour in behaviours)
            {
                if (enter)
                    behaviour.OnStateEnter(this, state, 0);
                else
                    behaviour.OnStateExit(this, state, 0);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
