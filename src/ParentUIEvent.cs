/*
 * Hides configured layers and titles whenever a new touch, or a left mouse press, begins anywhere.
 * Layers and UIManager's single title are hidden on every such press. Titles are hidden on every
 * press when iLayer is negative. Otherwise they are hidden only if the press missed every UI
 * object in Unity layer iLayer, and then objChoose is deactivated too.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 挂载在每个Canvas下用于点击Canvas隐藏显示的对象
/// </summary>
public class ParentUIEvent : MonoBehaviour {
    [HideInInspector]
    public int iLayer = -1;
    public BaseLayer[] arrHidLayer;
    public BaseTitle[] arrHidTitle;
    [HideInInspector]
    public GameObject objChoose;

    private bool blnPhone;
    private bool blnHasTouch;

    void Awake() { blnPhone = true; }

    void Update() {
        // blnPhone is set true in Awake and is not changed in this class, so input is read from
        // touches.
        if (blnPhone) {
            if (Input.touchCount > 0) {
                // blnHasTouch makes DoHid run once per touch sequence: it fires on the first frame
                // with a touch and re-arms only after a frame with no touches, so adding a finger
                // mid-gesture does not trigger it again.
                if (!blnHasTouch) {
                    blnHasTouch = true;
                    DoHid(Input.GetTouch(0).position);
                }
            } else {
                blnHasTouch = false;
            }
        } else if (Input.GetMouseButtonDown(0)) {
            DoHid(Input.mousePosition);
        }
    }

    /// <summary>
    /// Raycasts through every event-system raycaster at the screen point and reports whether any
    /// hit object is in layer iLayer; with the default -1 no layer can match.
    /// </summary>
    bool IsPointerOverUIObject(Vector2 screenPosition) {
        //实例化点击事件 
        PointerEventData eventDataCurrentPosition = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        //将点击位置的屏幕坐标赋值给点击事件 
        eventDataCurrentPosition.position = screenPosition;
        List<RaycastResult> results = new List<RaycastResult>();
        //向点击处发射射线 
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        bool blnHas = false;
        for (int i = 0; i < results.Count; i++) {
            if (results[i].gameObject.layer == iLayer) {
                blnHas = true;
                break;
            }
        }
        return blnHas;
    }

    void DoHid(Vector2 screenPosition) {
        UIManager.GetInstance().HidSingleTitle();
        if (arrHidLayer != null) {
            for (int i = 0; i < arrHidLayer.Length; i++) {
                if (arrHidLayer[i] != null) {
                    arrHidLayer[i].HideLayer();
                }
            }
        }
        if (arrHidTitle != null) {
            for (int i = 0; i < arrHidTitle.Length; i++) {
                if (arrHidTitle[i] != null) {
                    // A negative iLayer means no area protects the titles, so every press hides
                    // them.
                    if (iLayer < 0) {
                        arrHidTitle[i].Hide();
                    } else if (!IsPointerOverUIObject(screenPosition)) {
                        arrHidTitle[i].Hide();
                        if (objChoose != null)
                            objChoose.SetActive(false);
                    }
                }
            }
        }
    }
}
