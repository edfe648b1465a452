using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// The screen-space tag of a world-map city (MapCellCanvas object's EUIType.MainMap_MapCellUI):
// follows the city on screen, shows its name and info when given; a click on it is a click on the city.
public class MapCellCanvas : MonoBehaviour, IPointerClickHandler
{
    public event EventHandler CanvasClicked;
    public Text textName;
    public Text textInfo;

    private Transform tfFollow;
    private Vector3 vec3Offset;

    public void Show(Transform tfCell, string strName, string strInfo, Vector3 vec3Follow, bool blnInfo)
    {
        tfFollow = tfCell;
        vec3Offset = vec3Follow;
        if (strName != null)
            textName.text = strName;
        if (strInfo != null)
            textInfo.text = strInfo;
        if (textInfo != null)
            textInfo.gameObject.SetActive(blnInfo);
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
