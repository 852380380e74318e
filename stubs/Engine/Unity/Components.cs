// Stand-in for the game engine's built-in components: camera, rect transform, collider, renderer,
// rigidbody and canvas.
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox,
        SolidColor,
        Depth
    }

    /// <summary>
    /// A flat camera: one world unit is one pixel and the camera's position is the screen's centre.
    /// </summary>
    public class Camera : Behaviour
    {
        public int cullingMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

        public static Camera main
        {
            get
            {
                return EngineHost.Roots.Select(r => r.GetComponent<Camera>())
                    .FirstOrDefault(c => c != null && c.enabled && c.gameObject.tag == "MainCamera");
            }
        }

        public Rect pixelRect
        {
            get { return new Rect(0, 0, Screen.width, Screen.height); }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = position - transform.position;
            return new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = WorldToScreenPoint(position);
            return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z) + transform.position;
        }
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;

        public Rect rect
        {
            get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); }
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// Without a camera the world point is the screen point.
        /// </summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? worldPoint : cam.WorldToScreenPoint(worldPoint);
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    public class Rigidbody : Component
    {
        public Vector3 angularVelocity;

        /// <summary>
        /// Unit inertia: the torque is added to the angular velocity.
        /// </summary>
        public void AddRelativeTorque(float x, float y, float z)
        {
            angularVelocity = angularVelocity + new Vector3(x, y, z);
        }
    }

    public class Canvas : Behaviour
    {
    }
}
