/*
 * Places an arrow at the target's world position plus the offset, moved one unit further in z. The
 * target, offset and follow flag are stored in base-class fields.
 */
using UnityEngine;
using Assets.Scripts;

namespace Assets.Tutorial.Scripts
{
    public class TutorialArrowUi : TutorialArrow
    {
        public override void Initialize(Vector3 offset, GameObject target = null, bool follow = false, float delay = 0)
        {
            base.Initialize(offset, target, follow, delay);
            _target = target.transform;
            _offset = offset;
            _followUi = follow;

            Vector3 pos = _target.position + _offset;
            transform.position = pos + new Vector3(0f, 0f, 1f);
        }
    }
}
