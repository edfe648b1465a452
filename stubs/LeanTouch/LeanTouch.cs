// Stand-in for the Lean Touch plug-in: the camera lookup, dampening and the touch helpers, with the game's own additions (camera auto-move flag, boundary).
using UnityEngine;

namespace Lean.Touch
{
    public class LeanTouch : MonoBehaviour
    {
        // Set while the game moves the camera itself; the smooth camera move then leaves it alone.
        public static bool blnCameralAutoMove;

        // The area the camera may show (x/y plane); the LeanTouch object in the scene holds it.
        public Vector2 BoundaryMin = new Vector2(float.MinValue, float.MinValue);
        public Vector2 BoundaryMax = new Vector2(float.MaxValue, float.MaxValue);

        static LeanTouch instance;

        void OnEnable() { instance = this; }

        void OnDisable() { if (instance == this) instance = null; }

        public static Vector3 Boundary(Vector3 position)
        {
            if (instance == null) return position;
            return new Vector3(Mathf.Clamp(position.x, instance.BoundaryMin.x, instance.BoundaryMax.x), Mathf.Clamp(position.y, instance.BoundaryMin.y, instance.BoundaryMax.y), position.z);
        }

        // The share of the remaining distance to cover this frame.
        public static float GetDampenFactor(float dampening, float deltaTime)
        {
            if (dampening < 0f) return 1f;
            return 1f - (float)System.Math.Exp(-dampening * deltaTime);
        }

        // Keeps the given camera, else the one on the object, else the main camera.
        public static bool GetCamera(ref Camera camera, GameObject gameObject = null)
        {
            if (camera == null && gameObject != null) camera = gameObject.GetComponent<Camera>();
            if (camera == null) camera = Camera.main;
            return camera != null;
        }

        // Mean screen movement of the moving fingers this frame.
        internal static Vector2 GetScreenDelta()
        {
            Vector2 sum = Vector2.zero;
            int n = Input.touchCount;
            for (int i = 0; i < n; i++) sum += Input.GetTouch(i).deltaPosition;
            return n > 0 ? sum / n : Vector2.zero;
        }

        // Old over new spread of the first two fingers: above 1 when they pinch in.
        internal static float GetPinchRatio()
        {
            if (Input.touchCount < 2) return 1f;
            UnityEngine.Touch a = Input.GetTouch(0), b = Input.GetTouch(1);
            float now = Vector2.Distance(a.position, b.position);
            float old = Vector2.Distance(a.position - a.deltaPosition, b.position - b.deltaPosition);
            return now > 0f && old > 0f ? old / now : 1f;
        }
    }

    // Drags the camera with the fingers so the point under them stays under them.
    public class LeanCameraMove : MonoBehaviour
    {
        public Camera Camera;

        protected virtual void LateUpdate()
        {
            Vector2 delta = LeanTouch.GetScreenDelta();
            if (delta == Vector2.zero || !LeanTouch.GetCamera(ref Camera, gameObject)) return;
            Vector2 center = Input.GetTouch(0).position;
            float depth = transform.position.z < 0f ? -transform.position.z : 10f;
            Vector3 from = Camera.ScreenToWorldPoint(new Vector3(center.x - delta.x, center.y - delta.y, depth));
            Vector3 to = Camera.ScreenToWorldPoint(new Vector3(center.x, center.y, depth));
            transform.position -= to - from;
        }
    }

    // Pinch zoom: orthographic size, or field of view for a perspective camera.
    public class LeanCameraZoom : MonoBehaviour
    {
        public Camera Camera;
        public float Zoom = 5f;
        public float ZoomMin = 1f;
        public float ZoomMax = 60f;

        protected virtual void LateUpdate()
        {
            if (!LeanTouch.GetCamera(ref Camera, gameObject)) return;
            Zoom = Mathf.Clamp(Zoom * LeanTouch.GetPinchRatio(), ZoomMin, ZoomMax);
            SetZoom(Zoom);
        }

        protected void SetZoom(float current)
        {
            if (Camera.orthographic) Camera.orthographicSize = current;
            else Camera.fieldOfView = current;
        }
    }
}
