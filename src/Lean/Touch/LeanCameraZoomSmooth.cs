using UnityEngine;

namespace Lean.Touch
{
    // This script allows you to control a camera with lean touch using smooth zoom
    public class LeanCameraZoomSmooth : LeanCameraZoom
    {
        [Tooltip("How quickly the zoom reaches the target value")]
        public float Dampening = 10.0f;

        private float currentZoom;

        void Start()
        {
            // Start runs after OnEnable, so currentZoom keeps the old Zoom and eases toward the
            // restored value.
            if (PlayerPrefs.HasKey("Cameraorth"))
            {
                this.Zoom = PlayerPrefs.GetFloat("Cameraorth");
            }
        }
        protected virtual void OnEnable()
        {
            // Set the current zoom level
            currentZoom = Zoom;
        }

        protected override void LateUpdate()
        {
            // Make sure we have a camera
            if (LeanTouch.GetCamera(ref Camera, gameObject))
            {
                // Perform the actual zoom
                base.LateUpdate();

                // Get the current set zoom value
                var factor = LeanTouch.GetDampenFactor(Dampening, Time.deltaTime);

                currentZoom = Mathf.Lerp(currentZoom, Zoom, factor);

                // Update currentZoom with smoothed zoom value
                SetZoom(currentZoom);
                // Saved every frame for the restore in Start.
                PlayerPrefs.SetFloat("Cameraorth",currentZoom);
                // Re-clamped after zooming, since a new zoom can push the view past the boundary.
                transform.localPosition = LeanTouch.Boundary(transform.localPosition);
            }
        }
    }
}
