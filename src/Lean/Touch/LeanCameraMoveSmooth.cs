/*
 * Smooths camera movement by letting the base class move the camera, then placing it at the old
 * position plus only a damped share of the accumulated movement, carrying the rest into later
 * frames. Start fetches the boundary component that matches iSceneType, and LateUpdate clamps each
 * new position with that same component. Outside the battle setup, the position is written to
 * PlayerPrefs every frame and read back in Start.
 */
using System.Globalization;
using UnityEngine;

namespace Lean.Touch
{
	// This script allows you to control a camera with lean touch using smooth movement
	public class LeanCameraMoveSmooth : LeanCameraMove
	{
		[Tooltip("How quickly the zoom reaches the target value")]
		public float Dampening = 10.0f;

		public int iSceneType = 0;//0 表示用野外场景，1表示战斗场景，2表示城池场景
		public Transform tfUnitCanvas;
        /// <summary>
        /// Movement made by the base class but not yet applied. Each frame a Dampening-based
        /// fraction is applied and the rest is kept; with 1.0 remaining and a factor of 0.2, the
        /// camera moves 0.2 and 0.8 carries over.
        /// </summary>
        private Vector3 remainingDelta;

        private MatchTouchCameraMove matchTouch;

        private MainTouchCameraMove mainTouch;
        

        void Start()
        {
            // Only the matching component is fetched and the other stays null, so LateUpdate must
            // branch on the same value.
            if (iSceneType == 1)
            {
                matchTouch = gameObject.GetComponent<MatchTouchCameraMove>();
            }
            else
            {
                mainTouch = gameObject.GetComponent<MainTouchCameraMove>();
                // Type 2 uses its own key; every other value except 1 reads the default key.
                string strKey = iSceneType == 2 ? Contans.Key_CameraAirPositions : Contans.Key_CameraPositions;
                if (PlayerPrefs.HasKey(strKey))
                {
                    string strPos = PlayerPrefs.GetString(strKey);
                    // The stored text is "x,y,z" written with invariant culture, so parsing also
                    // uses invariant culture to read the decimal point consistently.
                    string[] arrPos = strPos.Split(',');
                    transform.localPosition = new Vector3(float.Parse(arrPos[0], CultureInfo.InvariantCulture), float.Parse(arrPos[1], CultureInfo.InvariantCulture), float.Parse(arrPos[2], CultureInfo.InvariantCulture));
                }
            }
        }
		
		protected override void LateUpdate()
		{

            // While this flag is set, remainingDelta is left untouched and its movement is
            // released once the flag clears.
            if (LeanTouch.blnCameralAutoMove)
            {
                return;
            }
            
			// Store old position
			var oldPosition = transform.localPosition;

			// Update position
			base.LateUpdate();

			// Get how much this movement delta is this frame

            remainingDelta += transform.localPosition - oldPosition;

			// Get t value
			var factor = LeanTouch.GetDampenFactor(Dampening, Time.deltaTime);
            
			// Lerp the remaining delta based on the dampening value
            var newRemainingDelta = Vector3.Lerp(remainingDelta, Vector3.zero, factor);
            
            // Update localPosition with leftover delta position
            

            var newPosition = oldPosition + remainingDelta - newRemainingDelta;
		
            if (iSceneType == 1)
            {
                transform.localPosition = matchTouch.Boundary(newPosition);

                // Runs after the camera is placed, so each child's UpdatePos sees the final
                // position for this frame.
                foreach (var item in tfUnitCanvas)
                {
                    ((Transform)item).GetComponent<UnitMatchCanvas>().UpdatePos();
                }
            }
            else
            {
                transform.localPosition = mainTouch.Boundary(newPosition);
                if (iSceneType == 0)
                {
                    // The position is saved on every frame, even when the camera has not moved.
                    PlayerPrefs.SetString(Contans.Key_CameraPositions, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", transform.localPosition.x, transform.localPosition.y, transform.localPosition.z));
                }
                else if (iSceneType == 2)
                {
                    PlayerPrefs.SetString(Contans.Key_CameraAirPositions, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", transform.localPosition.x, transform.localPosition.y, transform.localPosition.z)); 
                }
            }
			
            // Update remaining delta with the dampened value
            remainingDelta = newRemainingDelta;
        
		}
	}
}
