/*
 * Rejects every UI raycast here, letting pointer input pass to whatever lies behind.
 */
using UnityEngine;

public class DUIRayIgnore : MonoBehaviour, ICanvasRaycastFilter {

	#region ICanvasRaycastFilter implementation
	public bool IsRaycastLocationValid (Vector2 screenPoint, Camera eventCamera)
	{
		return false;
	}
	#endregion
}
