/*
 * Fills one page of the VIP detail panel for a chosen level: level digits, a recharge progress
 * bar, numbered privilege lines and two gift packs. One pack is a barracks capacity boost priced
 * from built-in tables; the other is a bundle of reward cards built from VipLibao data.
 * VipDetailShow is the entry point: it saves the shown level and the bought level in fields, then
 * calls textShow and, for nonzero levels, Libaoshow, which calls libao1goldShow for the first
 * pack's price. Reward cards send clicks through ClickAward to a shared award title, and the buy
 * buttons wired in Start pass the saved shown level to the VipScene found on VipPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Globalization;

public class Vip_Detail : Base
{
    /// <summary>
    /// Digit sprites indexed 0 to 9; a level of 10 or more is drawn as two digits.
    /// </summary>
    public Sprite[] Image_Vip;//VIP图片
    public GameObject gobvip_text;//VIP 提示语句
    public Text text1;//累计充值
    public Text text_numCongzhi;//还需充值数目
    public Text text_vip;//vip等级
    public Text text_end;//已经达到VIP等级
    public Image img_vip1;//VIP图片
    public Image img_vip2;//VIP图片
    public Image img_vipbar;//VIP进度条
    public Text text_vipNum;//VIP当前数目
    public Text[] text_introduce;//vip特权描述
    public Image imgleft_vip1;//VIP图片
    public Image imgleft_vip2;//VIP图片
    public Button button_chongzhi;//充值
    /// <summary>
    /// Libaoshow marks pack 2 as bought when the shown level appears in this list; null skips that
    /// check.
    /// </summary>
    private List<int> viplist;//当前玩家vip等级已经购买礼包列表
    public GameObject gobvip1;//vip1礼包
    public GameObject gobvip2;//vip2礼包
    public Transform tfpartentvip;//vip2物品
    public Transform goAwardTitle;//奖励标题
    public Text text_SolderMax;//士兵容量增加
    public Text text_vip1Money;//vip1礼包价格
    public Text text_vip2Money;//vip2礼包价格
    public Text text_vip2OldMoney;//vip2礼包原价
    public Sprite spriteGold;//金币图片
    public Text text_libao2;//VIP2未解锁
    public Button buBuy1;//购买vip1
    public Button buBuy2;//购买vip2
    public Text textbuy1;//vip1购买字符串
    public Text textbuy2;//vip2购买字符串
    public GameObject gobBtn2;

    /// <summary>
    /// Both pack 1 price tables are indexed by level / 2 − 1, so levels 2 and 3 use index 0 and
    /// levels 20 and 21 use index 9. libao1goldShow reads vipzb1 once the bought level reaches the
    /// shown level, and otherwise vipzb2 or a difference of two vipzb2 entries.
    /// </summary>
    private int[] vipzb1 = new int[10] { 50, 50, 100, 100, 150, 150, 200, 200, 250, 250 };//vip(1-9) 礼包花费
    private int[] vipzb2 = new int[10] { 50, 100, 200, 300, 450, 600, 800, 1000, 1250, 1500 };//vip（0-18）礼包花费
    /// <summary>
    /// Holds the ibuyviplevel argument of VipDetailShow, the already-bought level that Libaoshow
    /// and libao1goldShow compare with the shown level.
    /// </summary>
    private int iviplevel;//当前等级可以购买VIP礼包的等级
    /// <summary>
    /// The level being displayed, as passed to VipDetailShow; both buy handlers send it to
    /// VipScene.
    /// </summary>
    private int iVIPlelvel;//玩家当前等级
    private VipScene vipscene;
    // Use this for initialization
    void Start()
    {
        // A VipPanel object with a VipScene must exist when Start runs, since both buy requests go
        // to it.
        button_chongzhi.onClick.AddListener(Onclick_ChongZhi);
        buBuy1.onClick.AddListener(Onclick_Buy1);
       
        buBuy2.onClick.AddListener(Onclick_Buy2);
        vipscene = GameObject.Find("VipPanel").GetComponent<VipScene>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// vip等级显示
    /// </summary>
    /// <param name="vip_level">vip等级</param>
    /// <param name="ibuyviplevel">vip已购买等级</param>
    /// <param name="vip2list">已购买过VIp特权礼包的等级</param>
    public void VipDetailShow(int vip_level, int ibuyviplevel, List<int> vip2list)
    {
        // The steps run in order: level digits, progress bar, privilege lines, then gift packs.
        // The progress section compares the shown level with the player's own VipLevel and reads
        // the recharged total from the same club object.
        iVIPlelvel = vip_level;
        iviplevel = ibuyviplevel;
        viplist = new List<int>();
        viplist = vip2list;
        int iVipLevelMy = AppDelegate.clubClassMy.VipLevel;

        #region VIP等级图片显示
        if (vip_level < 10)
        {
            img_vip1.sprite = Image_Vip[vip_level];
            img_vip2.gameObject.SetActive(false);
            imgleft_vip1.sprite = Image_Vip[vip_level];
            imgleft_vip2.gameObject.SetActive(false);

        }
        else
        {
            // Two digits: level 15 uses sprite 1 for the tens and sprite 5 for the units.
            int ix = vip_level / 10;
            int i = vip_level % 10;
            img_vip1.sprite = Image_Vip[ix];
            img_vip2.sprite = Image_Vip[i];
            imgleft_vip1.sprite = Image_Vip[ix];
            imgleft_vip2.sprite = Image_Vip[i];
        }
        #endregion
        #region vip进度条显示初始化
        // For the player's own level the bar measures progress to the next level's Money, with
        // width recharge / Money × 440 at height 19: with 320 recharged and a next threshold of
        // 500 the bar is 281.6 wide and the remaining text reads "180元".
        if (vip_level == iVipLevelMy)
        {
            // At level 0 the remaining amount is the fixed text "1元" rather than a computed
            // difference.
            if (vip_level == 0)
            {
                int iRechargeYB = AppDelegate.clubClassMy.RechargeYuanbao;
                int levelMoney = DataModelController.GetInstance().GetVipModelClassByLevel(vip_level + 1).Money;
                text_vipNum.text = iRechargeYB + "/" + levelMoney;
                img_vipbar.rectTransform.sizeDelta = new Vector2(iRechargeYB / (float)levelMoney * 440f, 19f);
                text_numCongzhi.text = 1 + "元";
                text_vip.text = "VIP1";
            }
            else if(vip_level <= 19)
            {
                int iRechargeYB = AppDelegate.clubClassMy.RechargeYuanbao;
                int maxmoney = DataModelController.GetInstance().GetVipModelClassByLevel(vip_level + 1).Money;
                int addmoney = maxmoney - iRechargeYB;
                text_vipNum.text = iRechargeYB + "/" + maxmoney;
                img_vipbar.rectTransform.sizeDelta = new Vector2(iRechargeYB / (float)maxmoney * 440f, 19f);
                text_numCongzhi.text = addmoney + "元";
                text_vip.text = "VIP" + (vip_level + 1);
            }
            else if(vip_level ==20)
            {
                // Level 20 is the top: the bar is drawn full and the hint is replaced by the
                // max-level message.
                int iRechargeYB = AppDelegate.clubClassMy.RechargeYuanbao;
                int levelMoney = DataModelController.GetInstance().GetVipModelClassByLevel(vip_level).Money;
                text_vipNum.text = iRechargeYB + "/" + levelMoney;
                img_vipbar.rectTransform.sizeDelta = new Vector2(440f, 19f);
                gobvip_text.SetActive(false);
                text_end.text = "VIP已达最大等级";
            }

        }
        else if (vip_level < iVipLevelMy)
        {
            // Levels below the player's are already reached, so the hint and the count are hidden.
            gobvip_text.SetActive(false);
            text_end.text = "已达该VIP等级";
            text_vipNum.gameObject.SetActive(false);
            
        }
        else if (vip_level > iVipLevelMy)
        {
            // For a higher level the bar measures progress to that level's own Money, and the
            // remaining text shows that full Money rather than the difference. Levels above 20
            // leave the progress fields untouched.
            if (vip_level < 20)
            {
                int iRechargeYB = AppDelegate.clubClassMy.RechargeYuanbao;
                int levelMoney = DataModelController.GetInstance().GetVipModelClassByLevel(vip_level ).Money;
                text1.text = "累计充值 ";
                text_vipNum.text = iRechargeYB + "/" + levelMoney;
                img_vipbar.rectTransform.sizeDelta = new Vector2(iRechargeYB / (float)levelMoney * 440f, 19f);
                text_numCongzhi.text = levelMoney + "元";
                text_vip.text = "VIP" + vip_level;
            }
            else if(vip_level == 20)
            {
                int iRechargeYB = AppDelegate.clubClassMy.RechargeYuanbao;
                int levelMoney = DataModelController.GetInstance().GetVipModelClassByLevel(vip_level).Money;
                text1.text = "累计充值 ";
                text_vipNum.text = iRechargeYB + "/" + levelMoney;
                img_vipbar.rectTransform.sizeDelta = new Vector2(iRechargeYB / (float)levelMoney * 440f, 19f);
                text_numCongzhi.text = levelMoney + "元";
                text_vip.text = "VIP" + vip_level;

            }
        }
        #endregion
        #region vip特权字符串
        textShow(vip_level);
        #endregion
        #region VIp礼包
        // Level 0 has no gift packs, so both pack objects and the second buy button are hidden.
        if (iVIPlelvel != 0)
        {
            Libaoshow(iVIPlelvel);
        }
        else
        {
            gobvip1.SetActive(false);
            gobvip2.SetActive(false);
            text_libao2.text = " ";
            gobBtn2.SetActive(false);
       
        }
        #endregion
    }
    /// <summary>
    /// VIP特权字符串
    /// </summary>
    /// <param name="ivip"></param>
    public void textShow(int ivip)
    {
        // Fills text_introduce slots in order, numbering lines from 1. Optional lines are skipped
        // without leaving gaps, so later lines move up when a field is absent; the pack, market
        // refresh and challenge lines are always written for nonzero levels. Slots after the last
        // line up to index 7 are hidden, so the array needs at least eight entries. Level 0
        // changes nothing, and this method never reactivates a hidden slot.
        int igevnum = 0;//初始化字符串序列

        VipClass vipclass = new VipClass();
        vipclass = DataModelController.GetInstance().GetVipModelClassByLevel(ivip);
        if (ivip != 0)
        {
            text_introduce[igevnum].text = igevnum + 1 + "  可购买VIP" + ivip + "礼包。";

            igevnum = igevnum + 1;
            text_introduce[igevnum].text = igevnum + 1 + "  每日集市可免费刷新"
            + vipclass.Markrefresh + "次。";

            igevnum = igevnum + 1;
            // A discount of 1 means none and is skipped; 0.8 prints "8折".
            if (vipclass.Wooddiscount != 1)
            {
                text_introduce[igevnum].text = igevnum + 1 + "  黄金木牛"
                + vipclass.Wooddiscount * 10 + "折。";
                igevnum = igevnum + 1;
            }


            // Reply is a fraction: 0.5 prints "50%".
            if (vipclass.Reply != 0)
            {
                text_introduce[igevnum].text = igevnum + 1 + "  战斗中死亡士兵立即恢复"
                + vipclass.Reply * 100 + "%。";
                igevnum = igevnum + 1;
            }


            // Only the first comma field is used, parsed with invariant culture so a dot decimal
            // reads the same on any locale: a first field of 0.2 prints "20%".
            if (vipclass.LevySoldernum != "0")
            {
                string[] stringlevy = vipclass.LevySoldernum.Split(',');
                text_introduce[igevnum].text = igevnum + 1 + "  主城兵营最大容量可增加到"
                + float.Parse(stringlevy[0], CultureInfo.InvariantCulture) * 100 + "%。";
                igevnum = igevnum + 1;
            }


            if (vipclass.Expedition != 0)
            {
                text_introduce[igevnum].text = igevnum + 1 + "  增加远征位置"
                + vipclass.Expedition + "。";
                igevnum = igevnum + 1;
            }


            if (vipclass.Levy != "0")
            {
                // The first comma field of Levy is shown unchanged as the count.
                string[] stringlevy = vipclass.Levy.Split(',');
                text_introduce[igevnum].text = igevnum + 1
                + "  主城征兵位可增加" + stringlevy[0] + "个。";
                igevnum = igevnum + 1;
            }
            text_introduce[igevnum].text = igevnum + 1 + "  每日使用战书数量"
            + vipclass.Challenge + "张。";
            igevnum = igevnum + 1;

            for (int i = igevnum; i < 8; i++)
            {
                text_introduce[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// vip1礼包花费金币
    /// </summary>
    /// <param name="ivipbuy">已购买的VIP等级</param>
    /// <param name="iviplevel">充值等级可以购买礼包</param>
    public void libao1goldShow(int ivipbuy, int iviplevel)
    {
        //判断花费金币
        if (ivipbuy == 0)//已购买等级为0 花费金币
        {
            //具体金币数量
            int ix = iviplevel / 2 - 1;
            // With nothing bought the price is vipzb2[level / 2 − 1]: level 6 uses index 2, so
            // 200.
            int sz1 = vipzb2[ix];
            text_vip1Money.text = sz1.ToString();
        }
        else if (ivipbuy != 0)//已购买等级不为0
        {
            // After buying a lower level only the difference is charged: level 6 after level 2
            // costs 200 − 50 = 150.
            if (ivipbuy < iviplevel)//已购买等级小于可购买等级
            {
                int ix = iviplevel / 2 - 1;//下标
                int sz1 = vipzb2[ix];//可购买等级金币数量
                int sz2 = vipzb2[ivipbuy / 2 - 1];//已购买等级金币数量
                text_vip1Money.text = (sz1 - sz2).ToString();
            }
            else if (ivipbuy >= iviplevel)//已购买等级不小于可购买等级
            {
                // Once the bought level has reached the shown level, the vipzb1 table is used
                // instead: level 6 shows 100.
                text_vip1Money.text = vipzb1[iviplevel / 2 - 1].ToString();
            }
        }

    }
    /// <summary>
    /// 礼包显示
    /// </summary>
    /// <param name="iVipLevel">玩家vip等级</param>
    public void Libaoshow(int iVipLevel)
    {
        #region Vip特权
        //实例化vip特权
        VipClass vipclass = new VipClass();
        // Pack 1 reads the shown level's VipClass; pack 2's contents and prices come from that
        // level's VipLibao record.
        vipclass = DataModelController.GetInstance().GetVipModelClassByLevel(iVipLevel);
        #endregion

        #region VIP礼包
        //实例化vip礼包
        VipLibaoClass viplibao = new VipLibaoClass();
        viplibao = DataModelController.GetInstance().GetVipLibaoByLevel(iVipLevel);
        //vip1礼包，未开启状态，无征兵点不显示
        if (vipclass.LevySoldernum == "0")
        {
            // A LevySoldernum of "0" hides pack 1 and rewrites the text_libao2 label.
            gobvip1.SetActive(false);
            text_libao2.text = 1 + " VIP超值礼包";
        }
        //已购买可开启
        else if (iviplevel >= iVipLevel )
        {
            // When the bought level has reached this level, the status text replaces the pack 1
            // buy button; the price is still filled in.
            textbuy1.gameObject.SetActive(true);
            text_SolderMax.text = "+" + float.Parse(vipclass.LevySoldernum.Split(',')[0], CultureInfo.InvariantCulture) * 100 + "%";
            libao1goldShow(iviplevel, iVipLevel);
            buBuy1.gameObject.SetActive(false);
        }//vip1礼包，未解锁，可充值状态
        else 
        {
            // Otherwise pack 1 shows its capacity bonus and price, leaving the buy button as it
            // is.
            text_SolderMax.text = "+" + float.Parse(vipclass.LevySoldernum.Split(',')[0], CultureInfo.InvariantCulture) * 100 + "%";
            libao1goldShow(iviplevel, iVipLevel);
        }

        #region Vip2礼包
        #region 礼包展示
        //金币
        if (viplibao.Gold > 0)
        {
            // Each reward becomes a card spawned under tfpartentvip; every call adds cards, and
            // this method removes none.
            GameObject objGold = UIManager.SetGameObjectByPathName(tfpartentvip, "MainCity/VipItem", "Equipcard");
            
            objGold.transform.FindChild("ImgIcon").GetComponent<Image>().sprite = spriteGold;
            objGold.transform.FindChild("ImgIcon").localPosition = new Vector3(0, -3, 0);
            objGold.transform.FindChild("TextNum").GetComponent<Text>().text = viplibao.Gold + "";

            // Clicking the gold card opens the coin info title (type 1) with the gold amount.
            objGold.transform.GetComponent<Button>().onClick.AddListener(delegate () { ClickAward(objGold.transform, 1, 0, viplibao.Gold); });
        }
        //征兵券
        if (viplibao.Levytoke != "0")
        {
            //征兵券暂时不显示
        }
        //战书
        if (viplibao.Challenge > 0)
        {
            //战书暂时不显示
        }
        //道具卡
        if (viplibao.Card != "0")
        {
            Dictionary<GameObject, string> GoUpitem = null;
            GoUpitem = new Dictionary<GameObject, string>();
            // Entries are separated by '|' and each holds "modelID,count": "101,2|102,1" yields
            // cards Card_0 and Card_1 showing 2 and 1.
            string[] gobupCard = viplibao.Card.Split('|');
            for (int i = 0; i < gobupCard.Length; i++)
            {
                UpItemModelClass upitemclass = DataModelController.GetInstance().GetUpItemModelClassByModelID(int.Parse(gobupCard[i].Split(',')[0]));
                GameObject objUpItemCard = UIManager.SetGameObjectByPathName(tfpartentvip, "MainCity/VipItem", "UpItemcard");
                objUpItemCard.transform.FindChild("ImgIcon").GetComponent<Image>().sprite = ResManager.LoadSprite("upitems_asset", upitemclass.Icon);
                objUpItemCard.transform.FindChild("TextNum").GetComponent<Text>().text = gobupCard[i].Split(',')[1]; ;
                 UIManager.SetImageByPathName(objUpItemCard .transform .FindChild ("ImgBg").GetComponent<Image >(),"Bag", "itemup_bg" + upitemclass.Quality);
                objUpItemCard.name = "Card_" + i;
                // Each new card is mapped to its raw entry, which the click handler below parses
                // again for model ID and count.
                GoUpitem.Add(objUpItemCard, gobupCard[i]);
            }
            foreach(var value in GoUpitem)
            {
                value.Key.transform.GetComponent<Button>().onClick.AddListener(
                                           delegate ()
                                           {
                                               // Type 2 opens the upgrade item info title.
                                               ClickAward(value.Key.transform, 2, int.Parse(value.Value.Split(',')[0]), int.Parse(value.Value.Split(',')[1]));
                                           }
                                           );
            }

        }
        //碎片
        if (viplibao.Perdebris != "0")
        {
            Dictionary<GameObject, string> Gobpperdebris = null;
            Gobpperdebris = new Dictionary<GameObject, string>();
            // Debris entries use the same "modelID,count" format; the icon is the unit's face
            // sprite and clicks send type 4.
            string[] gobPer = viplibao.Perdebris.Split('|');
            for (int i = 0; i < gobPer.Length; i++)
            {
                UnitModelClass unitclass = DataModelController.GetInstance().GetUnitModelClassByModelID(int.Parse(gobPer[i].Split(',')[0]));
                GameObject objper = UIManager.SetGameObjectByPathName(tfpartentvip, "MainCity/VipItem", "PerDebriscard");
                objper.transform.FindChild("ImgIcon").GetComponent<Image>().sprite = global::UIManager.GetInstance().GetSprite(ImgPathName.UnitFace, "face_" + unitclass.IconID);
                objper.transform.FindChild("TextNum").GetComponent<Text>().text = gobPer[i].Split(',')[1]; ;
                objper.name = "Debris_" + i;
                Gobpperdebris.Add(objper, gobPer[i]);
            }
            foreach (var value in Gobpperdebris)
            {
                value.Key.transform.GetComponent<Button>().onClick.AddListener(
                                           delegate ()
                                           {
                                               ClickAward(value.Key.transform, 4, int.Parse(value.Value.Split(',')[0]), int.Parse(value.Value.Split(',')[1]));
                                           }
                                           );
            }

        }
        //装备
        if (viplibao.Equip != "0")
        {

            Dictionary<GameObject, string> GoEquip = null;
            GoEquip = new Dictionary<GameObject, string>();
            // Equipment uses the same format; its icon name is the model Icon with an "m" prefix,
            // its background follows Quality, and clicks send type 3.
            string[] gobEquip= viplibao.Equip.Split('|');
            for (int i = 0; i < gobEquip.Length; i++)
            {
                EquipModelClass equipclass = DataModelController.GetInstance().GetEquipModelClassByModelID(int.Parse(gobEquip[i].Split(',')[0]));
                GameObject objpEquip = UIManager.SetGameObjectByPathName(tfpartentvip, "MainCity/VipItem", "Equipcard");
                objpEquip.transform.FindChild("ImgIcon").GetComponent<Image>().sprite = ResManager.LoadSprite("mequipitems_asset", "m" + equipclass.Icon);
                objpEquip.transform.FindChild("TextNum").GetComponent<Text>().text = gobEquip[i].Split(',')[1];
                UIManager.SetImageByPathName(objpEquip .transform .FindChild ("ImgBg").GetComponent<Image >(),"Bag", "itemequip_bg" +equipclass.Quality);
                objpEquip.name = "Equip_" + i;
                GoEquip.Add(objpEquip , gobEquip[i]);
            }
            foreach (var value in GoEquip)
            {
                value.Key.transform.GetComponent<Button>().onClick.AddListener(
                                           delegate ()
                                           {
                                               ClickAward(value.Key.transform, 3, int.Parse(value.Value.Split(',')[0]), int.Parse(value.Value.Split(',')[1]));
                                           }
                                           );
            }
        }
        #endregion
        //原价
         text_vip2OldMoney.text = viplibao.Oldprice + "";
        //现价
        text_vip2Money.text = viplibao.Price + "";
        #endregion
        #endregion

        //未开启Vip2礼包
        int IVipMyLeVel = AppDelegate.clubClassMy.VipLevel;
        // If the player's actual VIP level is below the shown level, both buy buttons are hidden
        // and both labels read "VIP等级不足", overriding the pack 1 state set above.
        if (IVipMyLeVel < iVipLevel)
        {
            buBuy1.gameObject.SetActive(false);
            buBuy2.gameObject.SetActive(false);
            textbuy1.gameObject.SetActive(true);
            textbuy1.text = "VIP等级不足";
            textbuy2.gameObject.SetActive(true);
            textbuy2.text = "VIP等级不足";
        }
        // Runs after the level check, so a bought pack 2 reads "已购买" even when the level is too
        // low.
        if (viplist != null)
        {
            //已购买
            for (int i = 0; i < viplist.Count; i++)
            {
                if (viplist[i] == iVipLevel)
                {
                    buBuy2.gameObject.SetActive(false);
                    textbuy2.gameObject.SetActive(true);
                    textbuy2.text = "已购买";
                }
            }
        }
    }
    #region 礼包奖励

    /// <summary>
    /// Opens the shared award title by type code: 0 ShowAchievement, 1 ShowCoinInfo, 2
    /// ShowUpItemInfo, 3 ShowEquipInfo, 4 ShowDebrisInfo, 5, 8 and 9 ShowToolInfo, 6
    /// ShowYuanBaoInfo, 7 ShowJiangBeiInfo. Any other code does nothing. Every call passes 1 as the
    /// first argument and tfAward as the anchor.
    /// </summary>
    void ClickAward(Transform tfAward, int iType,int iModelID, int iNum)
    {
        SoundManager.PlayerDianJi();
        if (iType == 0)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowAchievement(1, iNum, tfAward);
        }
        else if (iType == 1)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowCoinInfo(1, iNum, tfAward);
        }
        else if (iType == 2)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowUpItemInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 3)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowEquipInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 4)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowDebrisInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 5 || iType == 8 || iType == 9)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowToolInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 6)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowYuanBaoInfo(1, iNum, tfAward);
        }
        else if (iType == 7)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowJiangBeiInfo(1, iNum, tfAward);
        }
    }
    #endregion
    /// <summary>
    /// 点击 充值
    /// </summary>
    public void Onclick_ChongZhi()
    {
        AppDelegate.ShowRechargeLayer();
    }
    /// <summary>
    /// 购买vip1礼包
    /// </summary>
    public void Onclick_Buy1()
    {
        // Sends the shown level narrowed to a byte, not the player's own level.
        vipscene.GetBuyPeopleMax((byte)iVIPlelvel);
    }
    /// <summary>
    /// 购买vip2礼包
    /// </summary>
    public void Onclick_Buy2()
    {
        // Sends the shown level as an int.
        vipscene.GetVipbuy2(iVIPlelvel);
    }
}
