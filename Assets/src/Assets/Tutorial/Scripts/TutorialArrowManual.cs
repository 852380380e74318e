/*
 * Places a manual arrow from screen fractions: offset x and y are scaled by the UI camera's pixel
 * rect, for example 0.5 and 0.25 on 1920 by 1080 give 960 and 270. Offset z stays as depth, and
 * the effects camera turns the point into a world position.
 */
using UnityEngine;
using Assets.Scripts;

namespace Assets.Tutorial.Scripts
{
    public class TutorialArrowManual : TutorialArrow
    {
        public override void Initialize(Vector3 offset, GameObject target = null, bool follow = false, float delay = 0)
        {
            base.Initialize(offset, target, follow, delay);

            var uiCameraResolution = Init.Instance.uiCamera.pixelRect;

            var x = uiCameraResolution.width * offset.x;
            var y = uiCameraResolution.height * offset.y;

            var pos3D = new Vector3(x, y, offset.z);
            transform.position = UiEffectsCamera.Instance.GetEffectsCamera().ScreenToWorldPoint(pos3D);
        }
    }
}
