/*
 * Reports a mouse release on this object to InGameManager as a piece selection.
 */
using UnityEngine;
using DG.Tweening;

public class BoardInput : MonoBehaviour
{
    private void OnMouseUp()
    {
        Debug.Log("프론트: 마우스 클릭 이벤트 발생함을 인게임매니저에게 전달");
        // Sends this object's world position, not the cursor's screen position.
        InGameManager.Instance.SelectPiece(transform.position);
    }
}
