/*
 * Runs a dialog for using a challenge item. Init stores the held count and the callback, registers
 * MsgDelegate with the network manager, and then either checks the cached map list at once or asks
 * the main city scene to fetch it first. GetMap chooses whether the item button, the
 * buy-with-currency button or a notice text is shown. Button clicks send use or buy requests, and
 * MsgDelegate handles the replies: it updates the count and the daily usage, then re-requests the
 * map list, and that reply runs GetMap and then the confirm callback. Destory and the item-list
 * reply close the dialog, and OnDestroy unregisters the handler.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class SingleChallenge : Base
{
	public Text txtNum;
	public Text txtFrequency;
	public Button btnSure;
	public Button btnYuanBao;
	/// <summary>
	/// Held item count, read from bagItem.Num in Init; it is lowered by one here on each successful
	/// item use, without reading the bag again.
	/// </summary>
	int     	                    iNum = 0;
	BagItemClass                    bagItem;
	NetworkManager.ReceiveMessageDelegate msgDelegate;
	UnityEngine.Events.UnityAction  confirmCallback;
	/// <summary>
	/// True while Init waits for the map list it asked the main city for. While set, map-list
	/// replies skip confirmCallback, and the next item-list reply only clears it instead of closing
	/// the dialog.
	/// </summary>
	bool 								isFrist = false;
	/// <summary>
	/// Set by every message that reaches MsgDelegate; Destory uses it to choose between refreshing
	/// the bag first and destroying at once.
	/// </summary>
	bool 							isTool = false;
	private int _ifrequency;
	/// <summary>
	/// 获取战书数量
	/// </summary>
	public void iFrequency()
	{
		// Remaining uses are the daily Challenge limit of the player's VIP level minus
		// Challengenun already used; e.g. a limit of 5 with 3 used shows 2.
		txtFrequency.text = "" +
	    "今天还可使用" + (DataModelContro.GetVipModelClassByLevel(AppDelegate.clubClassMy.VipLevel).Challenge - AppDelegate.clubClassMy.Challengenun) + 
		"次战书";
	}

	public void Init(BagItemClass bagItem, UnityEngine.Events.UnityAction confirmCallback = null)
	{
		// The delegate is kept in a field so OnDestroy can remove the same instance it added.
		msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
		NetManager.AddMessageDelegate(msgDelegate);  
		// A null bagItem leaves iNum at 0, so GetMap shows the buy-with-currency button rather
		// than the item button.
		if (bagItem != null)
		{
			iNum = (int)bagItem.Num;
		}
		this.bagItem = bagItem;
		this.confirmCallback = confirmCallback;
		btnSure.onClick.AddListener(OnClick);
		btnYuanBao.onClick.AddListener(OnClickByYuanBao);
		txtNum.text = iNum.ToString();
		// With no cached map list, GetMap is skipped for now and isFrist marks that the coming
		// map-list reply belongs to this setup, so it must not fire confirmCallback.
		if (AppDelegate.dicMainMapList == null)
		{
			GameObject.Find("MainCityScene").GetComponent<NewMainCity>().GetMapMain();
			isFrist=true;
			return;
		}
		GetMap();
	}
	void GetMap()
	{
		var isHaveMap = false;
		//遍历地图列表找到所有的未占领地图
		foreach (MapClass map in AppDelegate.dicMainMapList.Values)
		{
			// A map counts as available when IsAcross is nonzero, Boss is at most 1, NpcNum is not
			// positive and it is not the first guide map; one match is enough, so the loop stops
			// there.
			if (map.IsAcross != 0 && map.Boss <= 1 && map.NpcNum <= 0 && map.ModelID != AppDelegate.arrGuideMapID[0])
			{
				isHaveMap = true;
				break;
			}
		}
		//显示今日战书数量
		iFrequency();
		//整个战书对话框提示文字的显示逻辑
		if (isHaveMap)
		{
			// With at least one item held, the item button is shown, otherwise the
			// buy-with-currency button.
			if (iNum>0)
			{
				btnSure.gameObject.SetActive(true);
				btnYuanBao.gameObject.SetActive(false);
			}
			else
			{
				btnSure.gameObject.SetActive(false);
				btnYuanBao.gameObject.SetActive(true);
			}
			// Reaching the daily limit overrides the choice above: both buttons are hidden and the
			// sibling named Text shows the limit message.
			if (AppDelegate.clubClassMy.Challengenun>=DataModelContro.GetVipModelClassByLevel(AppDelegate.clubClassMy.VipLevel).Challenge)
			{
				btnSure.gameObject.SetActive(false);
				btnYuanBao.gameObject.SetActive(false);
				btnSure.transform.parent.FindChild("Text").gameObject.SetActive(true);
				btnSure.transform.parent.FindChild("Text").GetComponent<Text>().text = "今日战书使用次数已达上限。";
				
			}
			else
			{
				btnSure.transform.parent.FindChild("Text").gameObject.SetActive(false);
				
			}
		}
		else
		{
			// With no available map neither button is shown; the notice gives the daily-limit
			// message if that limit is reached, otherwise the all-cities-fallen message.
			btnSure.gameObject.SetActive(false);
			btnYuanBao.gameObject.SetActive(false);
			if (AppDelegate.clubClassMy.Challengenun >= DataModelContro.GetVipModelClassByLevel(AppDelegate.clubClassMy.VipLevel).Challenge)
			{
				btnSure.transform.parent.FindChild("Text").gameObject.SetActive(true);
				btnSure.transform.parent.FindChild("Text").GetComponent<Text>().text = "今日战书使用次数已达上限。";
				
			}
			else
			{
				btnSure.transform.parent.FindChild("Text").gameObject.SetActive(true);
				btnSure.transform.parent.FindChild("Text").GetComponent<Text>().text = "所有城池均已被敌方攻陷。";

			}
		}
	}
	/// <summary>
	/// Refreshes the count label and re-requests the full map list; MsgDelegate handles the reply
	/// by running GetMap again and then confirmCallback.
	/// </summary>
	void Change()
	{
		txtNum.text = iNum.ToString();
		//发送刷新地图消息
		NetBitStream bitStream = new NetBitStream();
		bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST);
		bitStream.WriteUInt(iMyClubID);
		NetManager.Send(bitStream);
		GameUtils.doDebug("iMyClubID"+iMyClubID, 0);
		GameUtils.doDebug("GetMapMain send13000", 0);
	
	}
	void OnClick()
	{
		//使用战书道具
		NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_USECHALLENGE);
        // The payload is the item ID and a quantity joined by a comma; each click asks for exactly
        // one item.
        bitStream.WriteString(bagItem.ID + ",1");
        NetManager.Send(bitStream);
        GameUtils.doDebug("GetMapMain send14007", 0);
       
	}

	void OnClickByYuanBao()
	{
		//元宝购买道具
		NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_USECHALLENGEBYMONEY);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GetMapMain send15021", 0);
	}
	public void MsgDelegate(NetBitStream bitStream)
	{
		isTool=true;
		// An item-list reply closes the dialog unless isFrist is set, in which case it only clears
		// the flag so the next one closes it.
		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.BAG_ITEMLIST)
		{
			if (!isFrist)
			{
				Destroy(this.gameObject);
			}
			else
			{
				isFrist = false;
			}
		}
		else if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST)
		{
			//地图列表
			GetMap();
			if (!isFrist)
			{
				//调用攻打使用战书NPC城池
				if (confirmCallback != null)
				{
					confirmCallback();
				}
			}
		}else  if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_USECHALLENGE)
		{
			//使用战书道具回调
			byte iRet = bitStream.ReadByte();
			GameUtils.doDebug("back14007--iRet=" + iRet,0);
			if (iRet == 0)
			{
				DialogManager.CreateSingleButtonDialog("使用成功。", null, null, "确定", null);

				// Counters are updated before Change so the label and the limit check in the
				// following GetMap use the new values.
				iNum--;
                AppDelegate.clubClassMy.Challengenun++;
				Change() ;
			}else if (iRet == 1)
			{
				DialogManager.CreateSingleButtonDialog("参数错误。", null, null, "确定", null);
			}		
			else if (iRet == 2)
			{
				DialogManager.CreateSingleButtonDialog("玩家信息不存在。", null, null, "确定", null);
			}else if (iRet == 3)
			{
				DialogManager.CreateSingleButtonDialog("道具不存在。", null, null, "确定", null);
			}else if (iRet == 4)
			{
				DialogManager.CreateSingleButtonDialog("道具不属于自己。", null, null, "确定", null);
			}else if (iRet == 5)
			{
				DialogManager.CreateSingleButtonDialog("数量不足。", null, null, "确定", null);
			}else if (iRet == 6)
			{
				DialogManager.CreateSingleButtonDialog("类型错误。", null, null, "确定", null);
			}else if (iRet == 7)
			{
				DialogManager.CreateSingleButtonDialog("模板丢失。", null, null, "确定", null);
			}else if (iRet == 8)
			{
				DialogManager.CreateSingleButtonDialog("地图已满。", null, null, "确定", null);
			}else if (iRet == 9)
			{
				DialogManager.CreateSingleButtonDialog("今日战书使用次数已达上限。", null, null, "确定", null);
			}		
		}
		else  if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_USECHALLENGEBYMONEY)
		{
			byte iRet = bitStream.ReadByte();
			GameUtils.doDebug("back15021--iRet=" + iRet, 0);
			//使用战书道具元宝购买回调
			if (iRet == 0)
			{
				// On success the price follows the result byte and is taken from the premium
				// currency; iNum stays the same because no held item was used.
				int price=  bitStream.ReadInt();
				AppDelegate.SetCoinAndYuanBao(0, -price);
				AppDelegate.clubClassMy.Challengenun++;
				DialogManager.CreateSingleButtonDialog("购买并使用成功。", null, null, "确定", null);
				Change();
			}else if (iRet == 1)
			{
				DialogManager.CreateSingleButtonDialog("未登录。", null, null, "确定", null);
			}
			else if (iRet == 2)
			{
				DialogManager.CreateSingleButtonDialog("信息丢失。", null, null, "确定", null);
			}else if (iRet == 3)
			{
				DialogManager.CreateDialogGoToRecharge("您的元宝不足。");
			}else if (iRet == 4)
			{
				DialogManager.CreateSingleButtonDialog("地图已满。", null, null, "确定", null);
			}
		}
	}

	public void Destory()
	{
		//刷新背包
		if (isTool) {
			NetManager.GetItemList (3);
			isFrist=false;
		} else {
		Destroy (this.gameObject);
		}
	}
	void OnDestroy()
	{
		// Unregisters the delegate added in Init so replies no longer reach this dialog.
		NetManager.DelMessageDelegate(msgDelegate);
	}
}
