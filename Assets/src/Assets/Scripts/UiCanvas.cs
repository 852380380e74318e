/*
 * Scene singletons that expose the Canvas and the effects Camera on their own objects, plus
 * Transform and GameObject helper extensions. Each Instance is set in Awake, so it is null until
 * that object has woken, and the last one to wake wins.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public class UiCanvas : MonoBehaviour
    {
        public static UiCanvas Instance;

        void Awake()
        {
            Instance = this;
        }

        public Canvas GetCanvas()
        {
            return GetComponent<Canvas>();
        }
    }

    public class UiEffectsCamera : MonoBehaviour
    {
        public static UiEffectsCamera Instance;

        void Awake()
        {
            Instance = this;
        }

        public Camera GetEffectsCamera()
        {
            return GetComponent<Camera>();
        }
    }

    public static class Extensions
    {
        public static void ResetLocalTransforms(this Transform transform)
        {
            // Zeroes local position and rotation; local scale is left as it is.
            transform.localPosition = new Vector3();
            transform.localEulerAngles = new Vector3();
        }

        public static Bounds GetRendererBounds(this GameObject gameObject)
        {
            // Needs a Renderer on this same object, not on its children.
            return gameObject.GetComponent<Renderer>().bounds;
        }
    }
}
