/*
 * Places an arrow on a canvas. The target's local position plus the offset goes through
 * WorldToScreenPoint with a null camera, which returns just its x and y; offset z becomes the
 * depth.
 */
using UnityEngine;
using Assets.Scripts;

namespace Assets.Tutorial.Scripts
{
    public class TutorialArrowUiCanvas : TutorialArrow
    {
        public override void Initialize(Vector3 offset, GameObject target = null, bool follow = false, float delay = 0)
        {
            base.Initialize(offset, target, follow, delay);
            _target = target.transform;
            _offset = offset;

            var pos2D = RectTransformUtility.WorldToScreenPoint(null, _target.localPosition + _offset);
            transform.localPosition = new Vector3(pos2D.x, pos2D.y, offset.z);
        }
    }
}
