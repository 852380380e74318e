/*
 * Tutorial arrow behaviour. The base class hides an arrow given a delay and shows it again after
 * that many seconds, and each frame moves it to the target plus offset when _followUi is set and a
 * target exists. TutorialArrowWorld stores the offset and target and places the arrow once, at the
 * target plus offset or at the offset alone without a target.
 */
using UnityEngine;

namespace Assets.Tutorial.Scripts
{
    /// <summary>
    /// An arrow pointing at a tutorial target; it shows after its delay and follows the target when
    /// asked to.
    /// </summary>
    public class TutorialArrow : MonoBehaviour
    {
        protected Transform _target;
        protected Vector3 _offset;
        protected bool _followUi;

        public virtual void Initialize(Vector3 offset, GameObject target = null, bool follow = false, float delay = 0)
        {
            // With no positive delay the arrow's active state is left unchanged.
            if (delay > 0)
            {
                gameObject.SetActive(false);
                // Show is found by its name, so renaming it would silently stop the arrow from
                // appearing.
                Invoke("Show", delay);
            }
        }

        public void Remove()
        {
            Destroy(gameObject);
        }

        private void Show()
        {
            gameObject.SetActive(true);
        }

        private void Update()
        {
            if (_followUi && _target != null)
                transform.position = _target.position + _offset;
        }
    }

    public class TutorialArrowWorld : TutorialArrow
    {
        public override void Initialize(Vector3 offset, GameObject target = null, bool follow = false, float delay = 0)
        {
            // The base call runs first, so a delayed arrow is hidden before it is placed.
            base.Initialize(offset, target, follow, delay);
            _offset = offset;
            _target = target == null ? null : target.transform;
            // Example: a target at (2,0,0) with offset (0,1,0) puts the arrow at (2,1,0); without
            // a target it goes to (0,1,0).
            transform.position = (_target == null ? new Vector3() : _target.position) + offset;
        }
    }

    public static class TutorialUtilityConstants
    {
        public enum ArrowType
        {
            Ui,
            UiCanvas,
            Manual,
            World
        }
    }
}
