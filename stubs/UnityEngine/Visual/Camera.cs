// Stand-in for Unity's Camera (nothing is rendered): Camera.main is the first active, enabled
// camera in the scene, and the point conversions do the math of an orthographic camera that
// looks along +z without rotation, over a view of Screen.width x Screen.height pixels (cameras
// are orthographic by default here, as in this 2D game).
// RectTransformUtility.WorldToScreenPoint goes through it.
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled);

        [field: SerializeField]
        public bool orthographic { get; set; } = true;

        [field: SerializeField]
        public float orthographicSize { get; set; } = 5f;

        [field: SerializeField]
        public int targetDisplay { get; set; }

        public float aspect => (float)Screen.width / Screen.height;

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3(
                eye.x + (position.x - 0.5f) * 2f * orthographicSize * aspect,
                eye.y + (position.y - 0.5f) * 2f * orthographicSize,
                eye.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3(
                (position.x - eye.x) / (2f * orthographicSize * aspect) + 0.5f,
                (position.y - eye.y) / (2f * orthographicSize) + 0.5f,
                position.z - eye.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
        }
    }

    public static class RectTransformUtility
    {
        // With no camera (a screen-space overlay canvas) world and screen coordinates are the same.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }
    }
}
