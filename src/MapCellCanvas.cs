using System;
using UnityEngine;
using UnityEngine.EventSystems;

// The screen-space tag of a world-map city (MapCellCanvas object's EUIType.MainMap_MapCellUI):
// follows the city on screen; a click on it is a click on the city.
public class MapCellCanvas : MonoBehaviour, IPointerClickHandler
{
    public event EventHandler CanvasClicked;

    private Transform tfFollow;
    private Vector3 vec3Offset;

    public void Show(Transform tfCell, string strName, string strInfo, Vector3 vec3Follow, bool blnInfo)
    {
        tfFollow = tfCell;
        vec3Offset = vec3Follow;
        gameObject.SetActive(true);
        LateUpdate();
    }

    void LateUpdate()
    {
        if (tfFollow != null && Camera.main != null)
            transform.position = Camera.main.WorldToScreenPoint(tfFollow.position + vec3Offset);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (CanvasClicked != null)
            CanvasClicked(this, EventArgs.Empty);
    }
}
