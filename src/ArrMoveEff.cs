/*
 * Bobs a marker on a looping linear Yoyo tween while enabled: vertically when iDirection is 0,
 * horizontally otherwise, moving fltMoveSpan units over fltSpeed seconds each way.
 */
using UnityEngine;
using DG.Tweening;

public class ArrMoveEff : MonoBehaviour {//指示标记箭头移动效果

	public int iDirection = 0;//0：上下移动，其他：左右移动//需要从外部设值
	public float fltSpeed = 0.5f;
	public float fltMoveSpan = 1;

	public void OnEnable()//游戏对象被激活时
	{
		// Recentred first because the move is relative to the current position.
		transform.localPosition = Vector3.zero;
		if(iDirection == 0)
		{//下
			transform.DOBlendableLocalMoveBy(new Vector3(0,fltMoveSpan,0),fltSpeed).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		}
		else
		{
			transform.DOBlendableLocalMoveBy(new Vector3(fltMoveSpan,0,0), fltSpeed).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		}
	}

	public void OnDisable()//游戏对象被关闭时
	{
		transform.DOKill(false);
		transform.localPosition = Vector3.zero;
	}
}
