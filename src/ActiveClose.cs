/*
 * Shows a target object when the pointer is released over this element, then hides it again on the
 * next key press or single-finger touch start. One flag alternates between waiting to open and
 * waiting to close.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

///  鼠标事件进入点击与弹开---需要关闭的图标和父对象添加组建---testOver
public class ActiveClose : MonoBehaviour, IPointerUpHandler {
    public GameObject objObject;
    private bool blnPhone;

    private bool bIsDown = true;

    void Awake() { blnPhone = true; }

    void Update() {
        // bIsDown is false only while objObject is showing, so Update watches for the closing
        // input only in that state.
        if (!bIsDown) {
            // 多於移動端輸入
            if (Input.anyKeyDown || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)) {//如果玩家按下了键盘任意一个键 || 或者按下屏幕触摸了一次 && 并且第 一个手指的动作 started开始 if双条件满足
                this.objObject.SetActive(false);
                bIsDown = true;
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (bIsDown) {
            this.objObject.SetActive(true);
            bIsDown = false;
        }
    }
}
