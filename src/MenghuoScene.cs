/*
 * Shows the Menghuo challenge list. Start registers MsgDelegate with NetManager and then requests
 * the list, and the reply builds one MenghuoDetail panel per entry under tfParent. DetailDown and
 * DetailUp turn a horizontal drag of that row into paging by fixed steps, and OnDestroy removes
 * the network listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LuaFramework;
using DG.Tweening;

public class MenghuoScene : Base {
	GameObject gob_detail;
	public Transform tfParent;
	/// <summary>
	/// Kept so that OnDestroy can remove the same delegate instance that Start added.
	/// </summary>
	private NetworkManager.ReceiveMessageDelegate msgDelegate;
	private float fDetailx = 100;
	private float fDetail = 938;
	private float fDetailMin = -2801;
	private float fDetailMax;
	private int iIndex = 1;
	
	private Vector3 vectNow;
	private Vector3 vectOld;

	public Text text_ChanllegeNum;

	/// <summary>
	/// 初始化孟获列表
	/// </summary>
	void Start () {
		msgDelegate = new NetworkManager.ReceiveMessageDelegate (MsgDelegate);
		NetManager.AddMessageDelegate(msgDelegate);

		Init ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Init () {
		// Shows attempts used against the limit of 3 that MenghuoDetail.InMatchMain enforces.
		text_ChanllegeNum.text = AppDelegate.clubClassMy.FubenNum.ToString() + "/3";	 

		GetMenghuoList ();
	}

	public void OnDestroy () {
		Destroy(gameObject);
		//删除网络监听
		NetManager.DelMessageDelegate(msgDelegate);
	}

	/// <summary>
	/// 孟获滚动条松开时的操作
	/// </summary>
	public void DetailDown()
	{
		// Remembers the row position at the start of the drag; DetailUp measures the drag from
		// this point.
		vectOld = tfParent.transform.localPosition;

	}
	public void DetailUp()
	{

		// A drag longer than fDetailx moves the row one fDetail page in the drag direction, if the
		// start position is still inside fDetailMin..fDetailMax; otherwise the row tweens back.
		// Example: start x -938, drag right 150, fDetailMax at its default 0, so the row tweens to
		// 0.
		float ff = tfParent.transform.localPosition.x - vectOld.x; 
		if(ff> fDetailx && vectOld.x< fDetailMax)
		{
			tfParent.transform.DOLocalMoveX(vectOld.x + fDetail,0.5f);
		}
		else
			if(ff< -fDetailx && vectOld.x> fDetailMin)
		{
			tfParent.transform.DOLocalMoveX(vectOld.x - fDetail,0.5f);
		}
		else
		{
			tfParent.transform.DOLocalMoveX(vectOld.x,0.5f);
		}

	}

	/// <summary>
	/// 获取孟获id信息发送
	/// </summary>
	public void GetMenghuoList()
	{
		NetBitStream bitStream = new NetBitStream ();
		
		bitStream.BeginWrite ((int)MessageIdentifiers.MessageHeader.MENGHUO_GETLIST);
		NetManager.Send(bitStream);

		GameUtils.doDebug("MCITY_MESSAGE send13009",0);
		
	}

	/// <summary>
	/// 回传解析数据内容
	/// </summary>
	/// <param name="bitStream"></param>
	public void MsgDelegate(NetBitStream bitStream)
	{
		

		
		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MENGHUO_GETLIST) {
			byte bRet = bitStream.ReadByte ();
			GameUtils.doDebug("back13009--iRet=" + bRet,0);
			if (bRet == 0) {
				// Panels are created in reply order, and entry i is named with index i and given
				// difficulty i + 1. Each ShowMHdetail call reads its own block from the shared
				// stream in turn. Result codes 1 to 4 show a dialog, and any other code shows
				// nothing.
				int i_MHnum = bitStream.ReadShort ();
				for (int i=0; i<i_MHnum; i++) {
					gob_detail = GameObject.Instantiate (Resources.Load<GameObject> ("Prefabs/MengHuo/MengHuoBeginLayer")) as GameObject;
					gob_detail.name = "MengHuoBeginLayer" + i;
					gob_detail.transform.SetParent (tfParent);
					gob_detail.transform.localScale = Vector3.one;
					gob_detail.GetComponent<MenghuoDetail> ().ShowMHdetail (bitStream, i+1);
				}
			} else if (bRet == 1) {
				DialogManager.CreateSingleButtonDialog("未登录。",null,null,"确定");
			} else if (bRet == 2) {
				DialogManager.CreateSingleButtonDialog("信息丢失。",null,null,"确定");
			}  else if (bRet == 3) {
				DialogManager.CreateSingleButtonDialog("副本信息丢失。",null,null,"确定");
			} else if (bRet == 4) {
				DialogManager.CreateSingleButtonDialog("未创建副本。",null,null,"确定");
			}
		}
	}
}
