/*
 * Shows a VIP detail page that can be paged between levels 0 and 20, and handles VIP gift and
 * purchase requests. Start registers MsgDelegate and sends the main city message request. That
 * reply gives the purchase percentage, which vipbuylevel maps to a level, and then the VIP list is
 * requested. The list reply stores the claimed gift levels and builds the first page through Init,
 * or rebuilds it on later replies. Arrow clicks slide the old page out, destroy it after the tween
 * and slide a new one in. Purchase replies adjust currencies and request the main city message
 * again, which repeats the chain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using DG.Tweening;
using LuaFramework;
using LitJson;


public class VipScene : Base {
   
	public Button button_left; 	                              //vip详情左箭头
	public Button button_right;
	
	/// <summary>
	/// The page currently shown; it is replaced on each page turn and on later list replies, and
	/// the old page is destroyed after 0.5 s.
	/// </summary>
	GameObject gobVip_Details;
	public Transform tfVipParent;

	int vip_Now  = 0 ;	                                     //vip当前显示的等级,默认为最小等级0级
	int iviplevel=0;                                         //当前玩家vip等级
	int	Int_Number = 0;                                      //vip礼包已领数量
	List<int> viplist = null;                                //已领取VIP礼包列表
	/// <summary>
	/// Reward strings from a successful gift purchase, keyed by their position in the reply.
	/// </summary>
	Dictionary<int,string> dicjiangli;
	Dictionary<int,float> dicPerMax = null;					//买人数对照表
	float ipersonMax;                                      //买人数百分比
	/// <summary>
	/// Stays at its previous value when vipbuylevel finds no table entry equal to the percentage.
	/// </summary>
	int	iVipbuy;									       //购买者VIP等级
	int iviplibaobuy = 0;                                  //选中领取的vip礼包等级
	/// <summary>
	/// False until the first VIP list reply; it decides whether that reply calls Init or rebuilds
	/// the page in place.
	/// </summary>
	bool bifinit=false;
	int 			iScreenWidth = 0;							//屏幕宽度
	/// <summary>
	/// When 0, Onclick_Return also reopens the main city panel after destroying this scene.
	/// </summary>
	public int iType = 0;
	float timer;

	NetworkManager.ReceiveMessageDelegate msgDelegate;


	void Start()
	{
		//消息回调
		msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
		NetManager.AddMessageDelegate(msgDelegate);  
		
		// Paging starts at the player's own VIP level.
		vip_Now = AppDelegate.clubClassMy.VipLevel;
		button_left.onClick.AddListener(Onclick_Left);
		button_right.onClick.AddListener(Onclick_Right);
		// First request of the chain: the detail page is built only after the main city reply and
		// then the VIP list reply have arrived.
		GetMainCityMessage();
	}

	void Update()
	{
		// Any single-finger touch makes both arrow buttons visible.
		if (Input.touchCount == 1)
		{
			button_left.gameObject.SetActive(true);
			button_right.gameObject.SetActive(true);
		}
	}


	#region Init
	
	public void Screenshow()
	{
	}

	public void Init()
	{
		//VIP详情展示
		gobVip_Details = Instantiate(Resources.Load<GameObject>("Prefabs/MainCity/Vip_Details"));
		gobVip_Details.transform.SetParent(tfVipParent);
		gobVip_Details.transform.localPosition = new Vector3(0, -320, 0);
		gobVip_Details.transform.localScale = Vector3.one;
		//传入当前显示的VIPlevel
		gobVip_Details.GetComponent<Vip_Detail>().VipDetailShow(vip_Now,iVipbuy,viplist);

		Screenshow();


	}

	public void vipbuylevel()
	{
		// ipersonMax arrives as a percentage, so 105 becomes 1.05 and matches key 2.
		float percent = ipersonMax/100;
		dicPerMax = new Dictionary<int, float>();
		dicPerMax.Add(2,1.05f);
		dicPerMax.Add(4,1.1f);
		dicPerMax.Add(6,1.2f);
		dicPerMax.Add(8,1.3f);
		dicPerMax.Add(10,1.45f);
		dicPerMax.Add(12,1.6f);
		dicPerMax.Add(14,1.8f);
		dicPerMax.Add(16,2f);
		dicPerMax.Add(18,2.25f);
		dicPerMax.Add(20,2.5f);
		// Values are compared exactly, so only a value equal to one of the ten entries sets
		// iVipbuy; e.g. 150 gives 1.5, which matches nothing.
		foreach (var item in dicPerMax) 
		{
			if (item.Value == percent) 
			{
				iVipbuy = item.Key;
			}
		}
	}
	#endregion

	#region Onclick
	/// <summary>
	/// 返回主界面
	/// </summary>
	public void Onclick_Return()
	{
		// Unity destroys the object at the end of the frame, so the rest of this method still
		// runs.
		Destroy(this.gameObject);
		if (iType == 0) {
			UIManager.SetGameObjectByPathName(GameObject.FindGameObjectWithTag("UICanvas").transform,"MainCity" ,"MainCityPanel");
		}
	}

	/// <summary>  
	/// 获取屏幕宽度
	/// </summary> 
	public void ScreenWidth()
	{
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		
	}
	/// <summary>
	/// 查看当前VIP等级向左的VIP详情
	/// </summary>
	public void Onclick_Left()
	{
		
		// Level 0 is the lower bound; at 0 the click does nothing.
		if ( vip_Now > 0 )
		{
			//当前VIP详情移出的平滑动画
			gobVip_Details.transform.DOLocalMoveX(1072, 0.5f);
			// Destruction is delayed to match the 0.5 s tween, so the old page stays visible while
			// it slides out to x 1072 and the new one enters from -1072.
			DestroyObject(gobVip_Details,0.5f);
			//获取这个VIP详情页当前的等级
			vip_Now--;
			//创建新详情
			gobVip_Details = Instantiate(Resources.Load<GameObject>("Prefabs/MainCity/Vip_Details"));
			gobVip_Details.transform.SetParent(tfVipParent);
			//从左边进来用负值  从右边进来用正值
			gobVip_Details.transform.localPosition = new Vector3(-1072, -320, 0);
			gobVip_Details.transform.localScale = Vector3.one;
			Screenshow();
			gobVip_Details.transform.DOLocalMoveX(0, 0.5f);
			//让新创建的Vip详情展示新信息
			gobVip_Details.GetComponent<Vip_Detail>().VipDetailShow(vip_Now,iVipbuy,viplist);
		}
	}
	/// <summary>
	/// 查看当前VIP等级向右的VIP详情
	/// </summary>
	public void Onclick_Right()
	{
		if ( vip_Now < 20 )     		//当前向右的vip等级不能大于20级
		{
			//当前VIP详情移出的平滑动画
			gobVip_Details.transform.DOLocalMoveX(-1072, 0.5f);
			DestroyObject(gobVip_Details,0.5f);
			//获取这个VIP详情页当前的等级
			vip_Now++;
			//创建新详情
			gobVip_Details = Instantiate(Resources.Load<GameObject>("Prefabs/MainCity/Vip_Details"));
			gobVip_Details.transform.SetParent(tfVipParent);
			//从左边进来用负值  从右边进来用正值
			gobVip_Details.transform.localPosition = new Vector3(1072, -320, 0);
			gobVip_Details.transform.localScale = Vector3.one;
			Screenshow();
			gobVip_Details.transform.DOLocalMoveX(0, 0.5f);
			//让新创建的Vip详情展示新信息
			gobVip_Details.GetComponent<Vip_Detail>().VipDetailShow(vip_Now,iVipbuy,viplist);
		}
	}
	#endregion

	#region Btn_Okclick
	
	public void GetViplist()
	{
		NetBitStream bitStream = new NetBitStream();
		bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_VIPLIST);
		
		NetManager.Send(bitStream);
		GameUtils.doDebug("MCITY_VIPLIST send15019", 0);
	}
	
	public void GetVipbuy2(int vip_level)
	{
		// The level is remembered so the reply can look up that gift's gold and price, and so a
		// later list reply shows that level's page.
		iviplibaobuy = vip_level;
		NetBitStream bitStream = new NetBitStream();
		bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_VIPBUY);
		bitStream.WriteInt(vip_level);
		NetManager.Send(bitStream);
		GameUtils.doDebug("MCITY_VIPBUY send15020", 0);
	}
	public void GetBuyPeopleMax(byte vip_level)
	{
		// This shares iviplibaobuy with GetVipbuy2, so later replies use whichever level was sent
		// last.
		iviplibaobuy = vip_level;
		NetBitStream bitStream = new NetBitStream();
		bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_BUYPERSONUP);
		bitStream.WriteByte(vip_level);
		NetManager.Send(bitStream);
		GameUtils.doDebug("MCITY_BUYPERSONUP send15013", 0);
	}

	public void GetMainCityMessage()
	{
		NetBitStream bitStream = new NetBitStream();
		bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_MESSAGE);
		NetManager.Send(bitStream);
		GameUtils.doDebug("MCITY_MESSAGE send15008", 0);
	}
	
	
	#endregion

	#region 消息收发

	public void MsgDelegate(NetBitStream bitStream)
	{
		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_VIPLIST)
		{
			byte iRet = bitStream.ReadByte();
			GameUtils.doDebug("back15019--iRet=" + iRet,0);
			if (iRet == 0)
			{
				viplist = new List<int>();
				// The reply holds a short count followed by that many int IDs; a count of 0 leaves
				// an empty list rather than null.
				Int_Number = bitStream.ReadShort();
				if (Int_Number > 0 )
				{
					for(int i = 0;i<Int_Number;i++)
					{
						int vipID = bitStream.ReadInt();
						viplist.Add(vipID);
					}
				}
				//build vip Details
				if (!bifinit) 
				{
					Init();
					bifinit=true;
				}else 
				{
					DestroyObject(gobVip_Details,0.5f);
					//创建新详情
					gobVip_Details = Instantiate(Resources.Load<GameObject>("Prefabs/MainCity/Vip_Details"));
					gobVip_Details.transform.SetParent(tfVipParent);
					gobVip_Details.transform.localPosition = new Vector3(0, -320, 0);
					gobVip_Details.transform.localScale = Vector3.one;
					Screenshow();
					gobVip_Details.GetComponent<Vip_Detail>().VipDetailShow(iviplibaobuy,iVipbuy,viplist);
				}
			}else if (iRet == 1)
			{
				DialogManager.CreateSingleButtonDialog("未登录", null, null, "确定", null);
			}else if (iRet == 2)
			{
				DialogManager.CreateSingleButtonDialog("玩家信息丢失", null, null, "确定", null);
			}
		}
		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_VIPBUY)
		{
			byte iRet = bitStream.ReadByte();
			GameUtils.doDebug("back15020--iRet=" + iRet,0);
			if (iRet == 0)
			{
					dicjiangli = new Dictionary<int, string>();
					// Reward data is a short count followed by that many strings, each stored
					// under its index.
					int	Int_Number1 = bitStream.ReadShort();
					if (Int_Number1 > 0 )
					{
						for(int i = 0;i<Int_Number1;i++)
						{
						//vip副将ID
						string vipjiangliID = bitStream.ReadString();
						dicjiangli.Add(i,vipjiangliID);
						}
					}
				DialogManager.CreateSingleButtonDialog("购买成功", null, null, "确定", null);
				// Local currencies change by the gift table values for the requested level, not by
				// values from the reply: its Gold is added and its Price subtracted.
				int viplibaoGold = DataModelController.GetInstance().GetVipLibaoByLevel(iviplibaobuy).Gold;
				int viplibaoYuanbao = DataModelController.GetInstance().GetVipLibaoByLevel(iviplibaobuy).Price;
				AppDelegate.SetCoinAndYuanBao(viplibaoGold, 0);
				AppDelegate.SetCoinAndYuanBao(0, -viplibaoYuanbao);
				// Cached item and unit lists are cleared and units requested again; then
				// GetMainCityMessage restarts the chain that ends in a fresh VIP list and page.
				AppDelegate.ClearMyItemList(0);
				AppDelegate.ClearMyBaseUnitList();
				NetManager.GetUnitList();
				GetMainCityMessage();
			}else if (iRet == 1)
			{
				DialogManager.CreateSingleButtonDialog("参数错误", null, null, "确定", null);
			}else if (iRet == 2)
			{
				DialogManager.CreateSingleButtonDialog("未登录", null, null, "确定", null);
			}else if (iRet == 3)
			{
				DialogManager.CreateSingleButtonDialog("用户信息丢失", null, null, "确定", null);
			}else if (iRet == 4)
			{
				DialogManager.CreateSingleButtonDialog("购买过", null, null, "确定", null);
			}else if (iRet == 5)
			{
				DialogManager.CreateSingleButtonDialog("vip不存在", null, null, "确定", null);
			}else if (iRet == 6)
			{
				DialogManager.CreateSingleButtonDialog("vip等级不足", null, null, "确定", null);
			}else if (iRet == 7)
			{
				DialogManager.CreateSingleButtonDialog("vip礼包不存在", null, null, "确定", null);
			}else if (iRet == 8)
			{
				DialogManager.CreateSingleButtonDialog("元宝不足", null, null, "确定", null);
			}
		}
		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_BUYPERSONUP)
		{
			byte iRet = bitStream.ReadByte();
			GameUtils.doDebug("back15013--iRet=" + iRet,0);
			if (iRet == 0)
			{
				// The reply carries the amount spent, which is subtracted from the premium
				// currency.
				int count = bitStream.ReadInt();
				AppDelegate.SetCoinAndYuanBao(0, -count);
				DialogManager.CreateSingleButtonDialog("购买成功。", null, null, "确定", null);
				
				GetMainCityMessage();
			}else if (iRet == 1)
			{
				DialogManager.CreateSingleButtonDialog("参数错误。", null, null, "确定", null);
			}else if (iRet == 2)
			{
				DialogManager.CreateSingleButtonDialog("未登录。", null, null, "确定", null);
			}
			else if (iRet == 3)
			{
				DialogManager.CreateSingleButtonDialog("玩家信息丢失。", null, null, "确定", null);
			}else if (iRet == 4)
			{
				DialogManager.CreateSingleButtonDialog("VIP等级不足。", null, null, "确定", null);
			}else if (iRet == 5)
			{
				DialogManager.CreateSingleButtonDialog("已购买。", null, null, "确定", null);
			}else if (iRet == 6)
			{
				DialogManager.CreateSingleButtonDialog("购买对象错误。", null, null, "确定", null);
			}else if (iRet == 7)
			{
				DialogManager.CreateSingleButtonDialog("元宝不足。", null, null, "确定", null);
			}
		}
		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_MESSAGE)
		{
			byte iRet = bitStream.ReadByte();
			GameUtils.doDebug("back15008--iRet=" + iRet,0);
			if (iRet == 0)
			{
				// Every field must be read in the order it was written even though only the last
				// two are kept; skipping one read would shift every later value.
				int valueJoin = bitStream.ReadInt();
				int countUnit = bitStream.ReadByte();
				string nameMine = bitStream.ReadString();
				string blessing = bitStream.ReadString();
				string nameJoin = bitStream.ReadString();
				string timeJoin =bitStream.ReadString();
				bool bJoinLeave = bitStream.ReadByte() == 0 ? false:true;
				int matchWin = bitStream.ReadInt();
				int matchRank = bitStream.ReadInt();
				//玩家当前体力
				int valueBody = bitStream.ReadInt();
				ipersonMax = bitStream.ReadInt();
				iviplevel =	bitStream.ReadByte();
				// vipbuylevel runs before GetViplist so iVipbuy is set by the time the list reply
				// builds the page.
				vipbuylevel();
				
				GetViplist();
			}
		}


	}
	void OnDestroy()
	{
		// Unregisters the handler added in Start.
		NetManager.DelMessageDelegate(msgDelegate);
	}
	#endregion
}
