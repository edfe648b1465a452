/*
 * Runs the shop screen. It asks the server for the current offers, shows them as prefab slots,
 * counts down to the next restock, and handles buying and early restocks. Start registers
 * MsgDelegate and requests the unit upgrade list. That reply starts the offers request, whose JSON
 * RandomCommodity and Details turn into display dictionaries that Refresh instantiates.
 * ByteCommodity, the selected slot index, links Open, the buy request and the purchase reply.
 * Successful purchases and restocks adjust local currency and bag counts, then fetch the offers
 * again, either directly or through the bag list reply.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// 商店scene
/// </summary>
public class MarketScene : Base {

    /// <summary>
    /// Slot objects created by the last Refresh; each Refresh destroys them and builds new ones.
    /// </summary>
    private List<GameObject> MarketUnit = new List<GameObject>();

    //商品单元
    public GameObject Parent;
	/// <summary>
	/// Prefab cloned under Parent for each offer slot.
	/// </summary>
	public GameObject Image_Market;
	/// <summary>
	/// Countdown label. Its parent also holds the free-count Text and a Button whose Free, Image
	/// and Money children the offers reply toggles.
	/// </summary>
	public Text textTimer;

    /// <summary>
    /// Gem price of an early restock, read from the 16000 reply. RefreshWithMoney forces it to 0
    /// while free restocks remain, and a successful 16001 paid in gems takes it off the gem count.
    /// </summary>
    private uint RefreshMoney;

    /// <summary>
    /// Seconds left until the server restocks, counted down by Update. It is set to the absolute
    /// restock time minus the current server time.
    /// </summary>
    private int RefreshTime;

    private uint ID;

    /// <summary>
    /// Set by each successful offers reply and cleared when Update's countdown runs out.
    /// StartShowTimer recomputes only while it is set.
    /// </summary>
    private bool blnTiming;

    /// <summary>
    /// Index 0 to 5 of the selected offer slot, or -1 for none. The buy request, the purchase reply
    /// and Refresh's highlight all read it.
    /// </summary>
    private int ByteCommodity = -1;

    private Dictionary<string, int> Commodity;//已经添加的商品Dictionary
    /// <summary>
    /// Offer dictionaries built by Details, indexed by slot. A successful purchase sets the bought
    /// slot's cansell to 0 here.
    /// </summary>
    public Dictionary<string, object>[] Randomcommodity;
    /// <summary>
    /// Dictionary being filled by the current Details call; Details replaces it at its start.
    /// </summary>
    private Dictionary<string, object> Goods;

    /// <summary>
    /// Kept so OnDestroy can unregister the same delegate that Start added.
    /// </summary>
    LuaFramework.NetworkManager.ReceiveMessageDelegate msgDelegate;

    public GameObject details;

    /// <summary>
    /// Icon used for gold offers (type 5) in Details.
    /// </summary>
    public Sprite sprite_Monsy;

    /// <summary>
    /// Set in Awake to the most recently woken instance.
    /// </summary>
    public static MarketScene Instance;

    /// <summary>
    /// Upgrade item ids taken from AppDelegate when the upgrade list reply arrives; Details checks
    /// type 2 offers against it.
    /// </summary>
    List<int> listMyUpCard;

    private void Awake()
    {
        Instance = this;
    }

	/// <summary>
	/// Selects a slot and sends the buy request for it at once. The slot stays selected until a
	/// successful restock resets it to -1.
	/// </summary>
	public void Open(int ByteCommodity)
    {
        this.ByteCommodity = ByteCommodity;
        GetMarketBuy();
	}

    void Start()
    {
        msgDelegate = new LuaFramework.NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
        // The reply to this request is what starts the first offers request in MsgDelegate.
        NetManager.GetAllUnitUpList();
        if (AppDelegate.blnIphoteX)
        {
            Vector3 vTemp = GameObject.Find("Lower").transform.localPosition;
            GameObject.Find("Lower").transform.localPosition = new Vector3(vTemp.x, vTemp.y + AppDelegate.fHomeHeight, 0);
        }
    }

    /// <summary>
    /// Runs when ShowMain destroys the object. It notifies the Lua MainSceneCtrl and removes the
    /// delegate so replies stop reaching this screen.
    /// </summary>
    void OnDestroy()
    {
        LuaFramework.Util.CallMethod("MainSceneCtrl", "OnDestroy");
        NetManager.DelMessageDelegate(msgDelegate);
    }

	#region 请求商品列表
	/// <summary>
	/// 请求商品列表
	/// </summary>
	private void GetMarketCommodity()
	{
		// The offers request carries only the club id; the Market_Commodity branch of MsgDelegate
		// handles the reply.
		NetBitStream stream = new NetBitStream();
		stream.BeginWrite((int)MessageIdentifiers.MessageHeader.Market_Commodity);
		stream.WriteUInt(this.iMyClubID);
		NetManager.Send(stream);
        GameUtils.doDebug("GeMarketMain send16000",0);
    }
	#endregion

	#region 请求原宝刷新商品
	/// <summary>
	/// 请求原宝刷新商品
	/// </summary>
	/// <param name="bType">1=直接刷新 2=使用道具</param>
	/// <param name="iMoldeID">道具ID(使用道具时需要)</param>
	/// <param name="iNum">数量(使用道具时需要)</param>
	int iToolNumModelID, iToolNum;
	/// <summary>
	/// The tool id and count are stored because the refresh reply carries only a result code. The
	/// handler needs them to deduct the spent tools.
	/// </summary>
	private void GetMarketYuanbao(byte bType, int iMoldeID, short iNum)
    {
        iToolNumModelID = iMoldeID;
		iToolNum = iNum;

		NetBitStream stream = new NetBitStream();
		stream.BeginWrite((int)MessageIdentifiers.MessageHeader.Market_Refresh);
		stream.WriteByte(bType);
		stream.WriteInt(iMoldeID);
		stream.WriteShort(iNum);
		NetManager.Send(stream);
        GameUtils.doDebug("bType   " + bType, 0);
        GameUtils.doDebug("iMoldeID   " + iMoldeID, 0);
        GameUtils.doDebug("iNum   " + iNum, 0);
        GameUtils.doDebug("GeMarketMain send16001",0);
    }
	#endregion

	#region 请求购买商品
	/// <summary>
	/// 请求购买商品
	/// </summary>
	private void GetMarketBuy()
    {
		// Sends the club id and ByteCommodity narrowed to a byte. The reply handler finds the
		// bought slot through ByteCommodity, so the index must stay unchanged until the reply
		// arrives.
		NetBitStream stream = new NetBitStream();
		stream.BeginWrite((int)MessageIdentifiers.MessageHeader.Market_Buy);
		stream.WriteUInt(this.iMyClubID);
		stream.WriteByte((byte)ByteCommodity);
		NetManager.Send(stream);
        GameUtils.doDebug("GeMarketMain send16002",0);
    }
	#endregion

	#region 消息委托
	// <summary>
	/// MsgDelegate
	/// </summary>
	/// <param name="bitStream">来自服务器的消息</param>
	public void MsgDelegate(NetBitStream bitStream)
	{
		// The upgrade list is cached before offers are requested, because Details reads
		// listMyUpCard for type 2 offers.
		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.UNIT_ALLUPITEM)
		{
            listMyUpCard = this.AppDelegate.GetUpCardList();
            this.GetMarketCommodity();
		}

		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.Market_Commodity)
		{
			// Each reply starts with a result byte; the remaining fields are read only when it is
			// 0.
			byte iRet = bitStream.ReadByte();

            GameUtils.doDebug("back16000--iRet=" + iRet,0);

            if (iRet == 0)
            {
                // Read order must match the reply layout: id, offers JSON, absolute restock time,
                // gem price, restocks used today.
                ID = bitStream.ReadUInt();
                string strMarkContent = bitStream.ReadString();
                int iRefreshTimer = bitStream.ReadInt();
                RefreshMoney = bitStream.ReadUInt();
                int frequency = bitStream.ReadInt();
                
                this.AppDelegate.clubClassMy.MarkFrequency = frequency;
                this.AppDelegate.clubClassMy.MarkTime = iRefreshTimer;

                GameObject.Find("MainCityScene").GetComponent<NewMainCity>().UpdateMark();

                // Marketfreenum is the daily free restock allowance for the officer entry found by
                // IOffcierID. With an allowance of 3, frequency 2 shows one free restock left,
                // while frequency 3 makes 3 < 4 true and switches the button to its paid form.
                if (DataModelContro.GetOfficerModelDataByLevel(this.AppDelegate.cityClassMy.IOffcierID).Marketfreenum < frequency + 1)
                {
                    textTimer.transform.parent.FindChild("Text").GetComponent<Text>().text = "";
                    textTimer.transform.parent.FindChild("Button").FindChild("Free").gameObject.SetActive(false);
                    textTimer.transform.parent.FindChild("Button").FindChild("Image").gameObject.SetActive(false);
                    textTimer.transform.parent.FindChild("Button").FindChild("Money").gameObject.SetActive(true);
                }
                else
                {
                    textTimer.transform.parent.FindChild("Text").GetComponent<Text>().text = "今天免费次数剩余" + (DataModelContro.GetOfficerModelDataByLevel(this.AppDelegate.cityClassMy.IOffcierID).Marketfreenum -
                            frequency) + "次";
                    textTimer.transform.parent.FindChild("Button").FindChild("Free").gameObject.SetActive(true);
                    textTimer.transform.parent.FindChild("Button").FindChild("Image").gameObject.SetActive(true);
                    textTimer.transform.parent.FindChild("Button").FindChild("Money").gameObject.SetActive(false);
                }
                // Converts the absolute restock time to seconds remaining. For example, restock
                // time 10000 with server time 9400 gives 600, which Update then counts down.
                RefreshTime = iRefreshTimer - GameUtils.GetNowServerTime();
                blnTiming = true;
                // Runs after RefreshTime is updated because Refresh writes the countdown text from
                // it.
                RandomCommodity(strMarkContent);
            }
            else if (iRet == 1)
            {
                // Other nonzero results of this reply show nothing.
                DialogManager.CreateSingleButtonDialog("玩家信息不存在。");
            }
        }

		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.Market_Refresh)
		{
			byte iRet = bitStream.ReadByte();

            GameUtils.doDebug("back16001--iRet=" + iRet,0);

            if (iRet == 0)
            {
				// A positive iToolNum means tools paid for this restock. The first bag tool with
				// the stored model id is reduced by that count.
				if(iToolNum > 0)
				{
					foreach (BagItemClass tool in this.AppDelegate.dicMyToolList.Values)
					{
						if(tool.ModelID == iToolNumModelID)
						{
							// Num is unsigned, so the count is cast before subtracting.
							tool.Num -= (uint)iToolNum;
							break;
						}
					}
				}

                // Clears the highlight, then re-requests offers. RefreshMoney is 0 when a free
                // restock was used, and a restock paid with tools takes no gems.
                ByteCommodity = -1;
                GetMarketCommodity();
                if (iToolNum == 0)
                    this.AppDelegate.SetCoinAndYuanBao(0, -(int)RefreshMoney);
            }
            else if (iRet == 5)
            {
                DialogManager.CreateDialogGoToRecharge("您的元宝不足。");
            }
            else
            {
                // Messages are indexed by result code, so code n shows entry n. Code 5 is handled
                // above with a recharge prompt instead.
                string[] sError = {"成功",
                    "未登录",
                    "玩家信息不存在",
                    "商店不存在",
                    "刷新钻石花费错误",
                    "钻石不足",
                    "道具参数错误",
                    "道具模型不存在",
                    "道具类型错误",
                    "道具不存在",
                    "数量不足",
                    "参数错误",
                    "无需刷新活锁减时间"};

                DialogManager.CreateSingleButtonDialog(sError[iRet]);
            }
		}

		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.Market_Buy)
        {
			byte iRet = bitStream.ReadByte();

            GameUtils.doDebug("back16002--iRet=" + iRet,0);

            if (iRet == 0)
            {
                this.SoundManager.PlayerJinBi();
                // Buying an equipment offer of quality 5 also opens the Lua bag panel.
                if ((int) Randomcommodity[ByteCommodity]["mold"] == 1) {
                    EquipModelClass equipModel = DataModelController.GetInstance().GetEquipModelClassByModelID((int) Randomcommodity[ByteCommodity]["id"]);
                    if (equipModel.Quality == 5) {
                        this.AppDelegate.LoadBagLuaPanel(1);
                    }
                }


                // mold is the offer type stored by Details. Types below 4 deduct gold and gems and
                // request the bag list of the same category. Type 4 requests category 0 and type 8
                // requests category 3. Type 5 buys gold, so count is added to coins, gems are
                // deducted and offers are fetched directly.
                if ((int)Randomcommodity[ByteCommodity]["mold"] < 4)
                {
                    this.AppDelegate.SetCoinAndYuanBao(-(int)Randomcommodity[ByteCommodity]["gold"], -(int)Randomcommodity[ByteCommodity]["diamond"]);
                    GetItemList((int)Randomcommodity[ByteCommodity]["mold"]);
                }
                else if ((int)Randomcommodity[ByteCommodity]["mold"] == 4)
                {
                    this.AppDelegate.SetCoinAndYuanBao(-(int)Randomcommodity[ByteCommodity]["gold"], -(int)Randomcommodity[ByteCommodity]["diamond"]);
                    GetItemList(0);
                }
                else if ((int)Randomcommodity[ByteCommodity]["mold"] == 5)
                {
                    this.AppDelegate.SetCoinAndYuanBao((int)Randomcommodity[ByteCommodity]["count"], -(int)Randomcommodity[ByteCommodity]["diamond"]);
                    GetMarketCommodity();
                }
                else if ((int)Randomcommodity[ByteCommodity]["mold"] == 8)
                {
                    this.AppDelegate.SetCoinAndYuanBao(-(int)Randomcommodity[ByteCommodity]["gold"], -(int)Randomcommodity[ByteCommodity]["diamond"]);
                    GetItemList(3);
                }
				// Marks the slot sold in local data. For the types handled above, a fresh offers
				// reply follows and rebuilds the slots.
				Randomcommodity[ByteCommodity]["cansell"] = 0;
            }
            else if (iRet == 1)
            {
                DialogManager.CreateSingleButtonDialog("玩家信息不存在。");
            }
            else if (iRet == 2)
            {
                DialogManager.CreateSingleButtonDialog("商店信息不存在。");
            }
            else if (iRet == 3)
            {
                DialogManager.CreateSingleButtonDialog("售卖信息不存在。");
            }
            else if (iRet == 4)
            {
                DialogManager.CreateSingleButtonDialog("要购买的商品不存在。");
            }
            else if (iRet == 5)
            {
                DialogManager.CreateSingleButtonDialog("购买方式错误。");
            }
            else if (iRet == 6)
            {
                DialogManager.CreateSingleButtonDialog("金币不足。");
            }
            else if (iRet == 7)
            {
                DialogManager.CreateDialogGoToRecharge("您的元宝不足。");
            }
            else if (iRet == 8)
            {
                DialogManager.CreateSingleButtonDialog("物品已售出无法重复购买。");
            }
        }

        // After a bag list reply, fetches the unit list and fresh offers so Details runs again on
        // the current AppDelegate lists.
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.BAG_ITEMLIST)
        {
            this.GetUnitList();
            this.GetMarketCommodity();
        }
	}
	#endregion

    /// <summary>
    /// Countdown state: timer is the Time.time of the last tick, second counts ticks since the
    /// countdown started, and Second is the remaining value displayed.
    /// </summary>
    private float timer = 0.0f;
    private int second = 0;
    private int Second = 0;

    void Update()
    {
        // Ticks at most once per second of game time, and only while second is below RefreshTime.
        // A RefreshTime of 0 or less never ticks.
        if (Time.time - timer >= 1.0f && second < RefreshTime)
        {
            timer = Time.time;
            second++;
            // For example, with RefreshTime 3 the ticks display 2秒, 1秒 and then 0分, just before
            // the offers are requested.
            Second = RefreshTime - second;
            textTimer.text = ShowTime(Second) + "  后刷新";
            // Once the countdown ends, StartShowTimer stops recomputing until the next offers
            // reply sets blnTiming again.
            if (second >= RefreshTime)
            {
                blnTiming = false;
                GetMarketCommodity();
                second = 0;
            }
        }
    }

    /// <summary>
    /// Recomputes the countdown from the restock time stored on clubClassMy and restarts the tick
    /// count. If that time has already passed, it requests offers at once.
    /// </summary>
    public void StartShowTimer()
    {
        if (blnTiming)
        {
            RefreshTime = this.AppDelegate.clubClassMy.MarkTime -
                                            GameUtils.GetNowServerTime();
            second = 0;
            if (RefreshTime <= 0) {
                this.GetMarketCommodity();
            }
        }
    }

    /// <summary>
    /// Formats seconds and drops trailing zero parts: 7200 gives 2时, 3660 gives 1时1分, 3725 gives
    /// 1时2分5秒, 120 gives 2分, 125 gives 2分5秒, 45 gives 45秒.
    /// </summary>
    private string ShowTime(int time)
    {
        if (time >= 3600 && time % 3600 == 0)
        {
            return time / 3600 + "时";
        }
        else if (time >= 3600 && time % 3600 % 60 == 0)
        {
            return time / 3600 + "时" + time % 3600 / 60 + "分";
        }
        else if (time > 3600)
        {
            return time / 3600 + "时" + time % 3600 / 60 + "分" + time % 3600 % 60 + "秒";
        }
        else if (time < 3600 && time % 60 == 0)
        {
            return time / 60 + "分";
        }
        else if (time < 3600 && time > 60)
        {
            return time / 60 + "分" + time % 60 + "秒";
        }
        else if (time <= 60)
        {
            return time + "秒";
        }
        return "";
    }

    /// <summary>
    /// 刷新商品列表
    /// </summary>
    private void Refresh()
    {
        // Destroys the previous slot objects first so repeated offers replies do not pile slots up
        // under Parent.
        if (MarketUnit.Count > 0)
        {
            foreach (GameObject Unit in MarketUnit)
            {
                GameObject.Destroy(Unit);
            }
            MarketUnit.Clear();
        }

        // Always builds six slots from Randomcommodity[0] to [5], so the offers JSON is expected
        // to hold six entries; RandomCommodity leaves any missing slot null.
        for (int i = 0; i < 6; i++)
        {
            GameObject Unit = GameObject.Instantiate(Image_Market, Parent.transform) as GameObject;
            Unit.GetComponent<Image_Market>().Init(Randomcommodity[i]);
            Unit.transform.localScale = new Vector3(1, 1, 1);
            MarketUnit.Add(Unit);
            // cansell 0 means sold, so the buy button is hidden and the sold label shown.
            if ((int)Randomcommodity[i]["cansell"] == 0)
            {
                MarketUnit[i].transform.FindChild("Button_Buy").gameObject.SetActive(false);
                MarketUnit[i].transform.FindChild("Text_Sold").gameObject.SetActive(true);
            }
        }

		// Shows the full countdown at once instead of waiting for Update's first tick. For
		// example, 3725 reads 1小时2分5秒.
		textTimer.text = RefreshTime / 3600 + "小时" + RefreshTime % 3600 / 60 + "分" + RefreshTime % 3600 % 60 + "秒" + "  后刷新";
        // Restarts Update's tick count so it counts down from the new RefreshTime.
        second = 0;

        // Highlights the selected slot again after the rebuild. A successful restock sets
        // ByteCommodity to -1 first, so nothing is highlighted then.
        if (ByteCommodity >= 0)
        {
            MarketUnit[ByteCommodity].GetComponent<Image_Market>().SetScale();
            MarketUnit[ByteCommodity].transform.FindChild("DianJiRawImage").gameObject.SetActive(true);
            MarketUnit[ByteCommodity].transform.FindChild("Image_Back").GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// 随机商品
    /// </summary>
    private void RandomCommodity(string str)
    {
        Added = new Dictionary<int, string>();
        JsonData json = JsonMapper.ToObject(str);
        // Six slots to match what Refresh reads.
        Randomcommodity = new Dictionary<string, object>[6];
        for (int i = 0; i < json.Count; i++)
        {
            Commodity = new Dictionary<string, int>();
            // Each field is parsed through its string form, so a non-numeric value makes int.Parse
            // throw.
            Commodity["ByteCommodity"] = i;
            Commodity["type"] = int.Parse(json[i]["type"].ToString());//策划类型
            Commodity["id"] = int.Parse(json[i]["id"].ToString());//数据库ID
            Commodity["count"] = int.Parse(json[i]["count"].ToString());//数量
            Commodity["gold"] = int.Parse(json[i]["gold"].ToString());//购买所需金币
            Commodity["diamond"] = int.Parse(json[i]["diamond"].ToString());//购买所需钻石
            Commodity["off"] = int.Parse(json[i]["off"].ToString());//折扣，若为1表示无折扣
            Commodity["cansell"] = int.Parse(json[i]["cansell"].ToString());//0已卖出，1未卖出

            //加入Details
            Randomcommodity[i] = Details(Commodity);
        }
        // Builds the views only after all slot data is ready.
        Refresh();
    }

    /// <summary>
    /// Handler for the restock button. A free restock is sent straight away with bType 1; otherwise
    /// the gem price is shown in the tool dialog. For example, an allowance of 3 with MarkFrequency
    /// 2 zeroes the price and sends the request directly.
    /// </summary>
    public void RefreshWithMoney()
    {
        if (DataModelContro.GetOfficerModelDataByLevel(this.AppDelegate.cityClassMy.IOffcierID).Marketfreenum >
                                            this.AppDelegate.clubClassMy.MarkFrequency) {
            RefreshMoney = 0;
        }
        if (RefreshMoney > 0)
        {
			ShowFrame();
        }
        else
        {
			GetMarketYuanbao(1, 0, 0);
        }
    }

	/// <summary>
	/// Dialog callback. A parameter of 1,id sends a tool restock using iTimer as the tool count, 2
	/// sends a gem restock, and any other value sends nothing.
	/// </summary>
	void UseToolAddSpeedOK(string strPara, int iTimer)
    {
		string[] ss = strPara.Split(new char[]{','});//"1,Toolid" "2"
        if (ss[0] == "1")
            GetMarketYuanbao(2, int.Parse(ss[1]), (short)iTimer);
        else if (ss[0] == "2")
			GetMarketYuanbao(1, 0, 0);
	}

    public void ShowFrame()
    {
        // Dialog kind 8 receives, as a string, the seconds left until the stored restock time, and
        // UseToolAddSpeedOK as its confirm callback.
        GameObject panelUseTools = DialogManager.CreateUseToolsDialog(8, (this.AppDelegate.clubClassMy.MarkTime - GameUtils.GetNowServerTime()) + "", new UseToolsAction(UseToolAddSpeedOK), null);
        panelUseTools.name = "UseToolsDialog";

        // The gem price label is found by its path inside the dialog, so that hierarchy must
        // match.
        Text textYuanBao = panelUseTools.transform.Find("DialogFrame/PanelUseYuanBao/TextYuanBao").GetComponent<Text>();
        textYuanBao.text = "" + RefreshMoney;
    }

    /// <summary>
    /// Sends the buy request again for the slot chosen by the last Open.
    /// </summary>
    public void RefreshWithBuy()
    {
		GetMarketBuy();
    }

    /// <summary>
    /// Closing the shop destroys this object, which runs OnDestroy.
    /// </summary>
    public void ShowMain()
    {
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// 商店总存disction
    /// </summary>
    private Dictionary<int, string> Added;

    /// <summary>
    /// Working values shared across Details calls. Each branch overwrites only the ones it sets, so
    /// the rest keep the previous offer's values.
    /// </summary>
    private Sprite sprite;
    private string Name;
    private string Introduce;
    private string Type;
    private string Promote;
    private int Quality;
    private Image _image;

    /// <summary>
    /// Turns one parsed offer into the dictionary that Image_Market.Init receives: owned count,
    /// icon, name, stat text and quality for the offer type, plus the raw price and sold fields.
    /// isadd is 1 when the offer is useful now, and 2 for a listed upgrade item whose gold cost
    /// exceeds the player's coins.
    /// </summary>
    public Dictionary<string, object> Details(Dictionary<string, int> Commodity)
    {
        Goods = new Dictionary<string, object>();
        int isAdd = 0;//是否可装备
        // needtype stays 0 unless the offer is equipment, where it becomes the unit type that can
        // wear it.
        Goods["needtype"] = 0;
        if (Commodity["type"] == 1)
        {
            Goods["number"] = QueryNumber(Commodity, this.AppDelegate.dicMyEquipList);
            string Icon = DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                             .Icon;
            sprite = ResManager.LoadItemIconByCategory(ItemCategories.Equip,Commodity["id"]);

            Name = DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                      .Name;
            Introduce = "";
            Quality = DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                         .Quality;
            byte Category = DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                               .Category;
            Goods["needtype"] = (int)DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                                    .Armsdemand;
            // Category selects the two stat lines: 1 is critical rate and damage, 2 is physical
            // and magic defence, 3 is attack and critical rate. It also matches slot Category
            // minus 1 below.
            if (Category == 1)
            {
                Type = "暴击率:" + DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                                    .Critrate + "%";
                Promote = "暴击伤害:" +
                          DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                             .Critdamage;
            }
            else if (Category == 2)
            {
                Type = "物理防御:+" + DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                                         .Defence;
                Promote = "魔法防御:+" +
                          DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                             .MagicDefence;
            }
            else if (Category == 3)
            {
                Type = "进攻值:" + DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                                    .Attack;
                Promote = "暴击率:" + DataModelController.GetInstance().GetEquipModelClassByModelID(Commodity["id"])
                                                      .Critrate + "%";
            }

            EquipModelClass equipModel = DataModelController.GetInstance().GetEquipModelClassByModelID(
                                            Commodity["id"]);

            // isadd becomes 1 if any unit of the required type with its Locked flag set and enough
            // stars would gain: either its matching slot is empty or it holds a weaker item.
            foreach (var unitItem in this.AppDelegate.dicMyBaseUnitList)
            {
                // Stops scanning units once a match is found; the check runs at the top of the
                // next iteration.
                if (isAdd == 1)
                {
                    break;
                }
                // Star rule: quality q needs StarNum of at least q minus 1, so quality 3 needs 2
                // stars.
                if (equipModel.Armsdemand == unitItem.Value.UnitType && 
                                             unitItem.Value.Locked && 
                                             equipModel.Quality - 1 <= unitItem.Value.StarNum)
                {
                    // Slot i holds equipment of Category i+1, so only one slot is compared for a
                    // given offer.
                    for (int i = 0; i < 3; i++)
                    {
                        GameUtils.doDebug("dicequips.Value.ArrEquip[" + i + "]" + unitItem.Value.ArrEquip[i] + "dicequips  " + unitItem.Value.ModelID, 0);
                        if (equipModel.Category == (i + 1) && unitItem.Value.ArrEquip[i] != 0)
                        {
                            // If the slot already holds this id there is no gain, and the slot
                            // check ends without setting isadd.
                            if (unitItem.Value.ArrEquip[i] == Commodity["id"])
                            {
                                break;
                            }
                            // A higher quality item already equipped means no gain. A lower
                            // quality one counts as an upgrade regardless of stats.
                            if (this.AppDelegate.dicMyEquipList[unitItem.Value.ArrEquip[i]].Quality > equipModel.Quality)
                            {
                                break;
                            }
                            if (this.AppDelegate.dicMyEquipList[unitItem.Value.ArrEquip[i]].Quality == equipModel.Quality)
                            {
                                if (i == 0)
                                {
                                    // At equal quality, the critical slot compares rate times
                                    // damage. An offer of 10×150=1500 against an equipped
                                    // 10×160=1600 is no gain.
                                    if ((equipModel.Critrate * equipModel.Critdamage) <= (this.AppDelegate.dicMyEquipList[unitItem.Value.ArrEquip[i]].CritValue * this.AppDelegate.dicMyEquipList[unitItem.Value.ArrEquip[i]].CritRate))
                                    {
                                        break;
                                    }
                                }
                                else if (i == 1)
                                {
                                    int iDef = equipModel.Defence - this.AppDelegate.dicMyEquipList[unitItem.Value.ArrEquip[i]].Defence;
                                    int iMagicDef = equipModel.MagicDefence - this.AppDelegate.dicMyEquipList[unitItem.Value.ArrEquip[i]].MagicDefence;
                                    // The defence slot sums the net change in both defences. For
                                    // example, +2 physical and −3 magic gives −1, which is no
                                    // gain.
                                    if ((iDef + iMagicDef) <= 0)
                                    {
                                        break;
                                    }
                                }
                                else if (i == 2)
                                {
                                    // The attack slot needs strictly more attack than the equipped
                                    // item.
                                    if (equipModel.Attack <= this.AppDelegate.dicMyEquipList[unitItem.Value.ArrEquip[i]].Attack)
                                    {
                                        break;
                                    }
                                }
                            }
                            isAdd = 1;
                        }
                        else if (equipModel.Category == (i + 1) && unitItem.Value.ArrEquip[i] == 0)
                        {
                            // An empty slot of the offer's category counts as a gain for this
                            // unit.
                            isAdd = 1;
                        }
                    }
                }
            }
        }
        else if (Commodity["type"] == 2)
        {
            // For upgrade items, the stat line comes from the first positive bonus, checked in
            // this order: hp, soldier count, damage, damage percent, recovery time percent, exp
            // percent, gold percent.
            Goods["number"] = QueryNumber(Commodity, this.AppDelegate.dicMyUpItemList);
            string Icon = DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                             .Icon;
            sprite = ResManager.LoadSprite("upitems_asset",Icon);

            Name = DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                      .Name;
            Introduce = "";
            Quality = DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                         .Quality;
            if (DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                   .Addhp > 0)
            {
                Type = "生命值";
                Promote = "+" +
                          DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                             .Addhp;
            }
            else if (DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                        .Addnum > 0)
            {
                Type = "士兵数量";
                Promote = "+" +
                          DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                             .Addnum;
            }
            else if (DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                        .Adddamage > 0)
            {
                Type = "伤害值";
                Promote = "+" +
                          DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                             .Adddamage;
            }
            else if (DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                        .Adddamageper > 0)
            {
                Type = "伤害加成";
                Promote = "+" +
                          DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                             .Adddamageper + "%";
            }
            else if (DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                        .Diffrenewtimeper > 0)
            {
                Type = "恢复时间加成";
                Promote = "+" +
                          DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                             .Diffrenewtimeper + "%";
            }
            else if (DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                        .Addexpper > 0)
            {
                Type = "经验加成";
                Promote = "+" +
                          DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                             .Addexpper + "%";
            }
            else if (DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                        .Addgoldper > 0)
            {
                Type = "金币加成";
                Promote = "+" +
                          DataModelController.GetInstance().GetUpItemModelClassByModelID(Commodity["id"])
                                             .Addgoldper + "%";
            }
            // Only upgrade items in listMyUpCard get an isadd value: 1 when CostGold fits the
            // current coins, 2 otherwise. For example, cost 500 with 400 coins gives 2.
            if (listMyUpCard.Contains(Commodity["id"])) {
                if (DataModelController.GetInstance().GetUpItemModelClassByModelID(
                                                Commodity["id"]).CostGold <= this.AppDelegate.GetCoinNum()) {
                    isAdd = 1;
                } else {
                    isAdd = 2;
                }
            }
        }
        else if (Commodity["type"] == 3)
        {
            // Tool offers count from the tool bag and show the tool's AddValue as the stat.
            Goods["number"] = QueryNumber(Commodity, this.AppDelegate.dicMyToolList);
            string Icon = DataModelController.GetInstance().GetToolModelClassByModelID(Commodity["id"])
                                             .Icon;
            sprite = ResManager.LoadSprite("items_asset",Icon);

            Name = DataModelController.GetInstance().GetToolModelClassByModelID(Commodity["id"])
                                      .Name;
            Introduce = DataModelController.GetInstance().GetToolModelClassByModelID(Commodity["id"])
                                           .Intro;
            Quality = DataModelController.GetInstance().GetToolModelClassByModelID(Commodity["id"])
                                         .Quality;
            Type = "使用丹药经验增加";
            Promote = DataModelController.GetInstance().GetToolModelClassByModelID(Commodity["id"])
                                         .AddValue.ToString();
        }
        else if (Commodity["type"] == 4)
        {
            // Fragment offers depend on the unit model. With no model for the id, Goods gets no
            // number entry and the shared fields keep the previous offer's values.
            UnitModelClass unitModel = DataModelController.GetInstance().GetUnitModelClassByModelID(
                                                Commodity["id"]);
            if (unitModel != null)
            {
                Goods["number"] = QueryNumber(Commodity, this.AppDelegate.dicMyDebrisList);
                sprite = UIManager.GetInstance().GetSprite(ImgPathName.UnitFace, "face_" + unitModel.IconID);
                Name = unitModel.Name;
                Introduce = "碎片用来给武将解锁和升星";
                int subType = unitModel.SubType;
                Type = "";
                Promote = "";
            }
        }
        else if (Commodity["type"] == 8)
        {
            // Type 8 tools are counted in the same tool bag as type 3; only categories 5 and 4 set
            // a stat line.
            Goods["number"] = QueryNumber(Commodity, this.AppDelegate.dicMyToolList);
            ToolModelClass toolModel = DataModelController.GetInstance().GetToolModelClassByModelID(
                                                Commodity["id"]);
            string Icon = toolModel.Icon;
            sprite = ResManager.LoadSprite("items_asset",Icon);
            Name = toolModel.Name;
            Introduce = toolModel.Intro;
            Quality = toolModel.Quality;

            if (toolModel.Category == 5) {
                Type = "反攻城池增加";
                Promote = toolModel.AddValue.ToString();
            } else if (toolModel.Category == 4) {
                Type = "主城兵营兵力增加";
                Promote = toolModel.AddValue.ToString();
            }
        }
        else if (Commodity["type"] == 5)
         {
             // Gold offers show the player's current coin count as the owned number.
             Goods["number"] = this.AppDelegate.GetCoinNum();
             sprite = sprite_Monsy;
             Name = "金币";
             Introduce = "金币是通用货币";
             Type = " ";
             Promote = " ";
         }
        // Fields common to every type, copied from the parsed offer and the working values.
        Goods["id"] = Commodity["id"];
        Goods["quality"] = Quality;
        Goods["mold"] = Commodity["type"];
        Goods["sprite"] = sprite;
        Goods["name"] = Name;
        Goods["introduce"] = Introduce;
        Goods["type"] = Type;
        Goods["promote"] = Promote;
        Goods["byteCommodity"] = Commodity["ByteCommodity"];
        Goods["count"] = Commodity["count"];
        Goods["off"] = Commodity["off"];
        Goods["gold"] = Commodity["gold"];
        Goods["diamond"] = Commodity["diamond"];
        Goods["cansell"] = Commodity["cansell"];
        Goods["isadd"] = isAdd;//是否可以装备碎片1可2需升级个人
        return Goods;
    }

    /// <summary>
    /// 查询数量
    /// </summary>
    private int QueryNumber(Dictionary<string, int> commodity, Dictionary<int, BagItemClass> dictionary)
    {
        // Linear scan by model id. It returns the first match's Num, or 0 when the player owns
        // none.
        foreach (int key in dictionary.Keys)
        {
            if (dictionary[key].ModelID == commodity["id"])
            {
                return (int)dictionary[key].Num;
            }
        }
        return 0;
    }

    #region 背包部分接口

    /// <summary>
    /// 获取物品列表
    /// </summary>
    private void GetItemList(int number)
    {
        // Requests the bag list for one category; the BAG_ITEMLIST reply then brings fresh offers
        // through MsgDelegate.
        NetManager.GetItemList((byte)number);
    }

    #endregion

    void GetUnitList()
    {
        // Requests the base unit list with the club id; Details reads dicMyBaseUnitList for the
        // equipment hints.
        NetBitStream stream = new NetBitStream();
        stream.BeginWrite((int)MessageIdentifiers.MessageHeader.UNIT_BASELIST);
        stream.WriteUInt(this.iMyClubID);
        NetManager.Send(stream);
        GameUtils.doDebug("GetMarketMain send12000",0);
    }
}
