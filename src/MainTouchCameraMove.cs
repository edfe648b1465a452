using UnityEngine;

// The camera limits of the field map and the city, set on the camera: LeanCameraMoveSmooth keeps
// the dragged camera inside them (the map lies in the x/y plane).
public class MainTouchCameraMove : MonoBehaviour {
    public Vector2 v2Min;
    public Vector2 v2Max;

    public Vector3 Boundary(Vector3 v3Pos) {
        return new Vector3(Mathf.Clamp(v3Pos.x, v2Min.x, v2Max.x), Mathf.Clamp(v3Pos.y, v2Min.y, v2Max.y), v3Pos.z);
    }
}
