/*
 * Shows a selection frame over a chosen cell, pulsing its scale between the original size and 1.2
 * times that size in an endless yoyo loop until it is hidden.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 选中Cell的时候 显示框
/// </summary>
public class CellChooseCanvas : MonoBehaviour
{
    public Transform tfImg;

    // 动画时间
    private const float SCALE_DURATION = 1f;
    private Vector3 vec3Scale;
    /// <summary>
    /// 获取初始大小
    /// </summary>
    private void Awake()
    {
        vec3Scale = tfImg.localScale;
    }
    /// <summary>
    /// 选中格子，显示框框
    /// </summary>
    /// <param name="cellChoose">图片</param>
    public void ShowChoose(GameObject cellChoose)
    {
        // 移动到cell的坐标上边去
        Vector3 localPosition = cellChoose.transform.localPosition;
        this.tfImg.localPosition = localPosition;
        // The scale is reset here because HiddenChoose kills the tween without completing it,
        // which can leave the frame at a mid-pulse scale.
        this.tfImg.localScale = vec3Scale;
        this.tfImg.gameObject.SetActive(true);

        // 动画设置
        this.tfImg.DOScale(vec3Scale * 1.2f,SCALE_DURATION)
                .SetLoops(-1, LoopType.Yoyo)
                .SetEase(Ease.Linear)
                .ChangeStartValue(vec3Scale);
    }
    /// <summary>
    /// 隐藏选框
    /// </summary>
    public void HiddenChoose()
    {
        // 关闭动画
        this.tfImg.DOKill(false);
        this.tfImg.gameObject.SetActive(false);
    }
}
