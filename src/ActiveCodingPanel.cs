/*
 * Shows the rewards of an activation-code request. Awake registers MsgDelegate with NetManager.
 * When a UNITY_ACTIVECODING reply has result byte 0, it carries a JSON reward string, and the
 * ShowAwardList coroutine calls ShowAwardInEff once per reward, pausing 0.2 seconds between calls,
 * to add a tile under the scroll content. Results 1 to 8 open an error dialog and close the panel.
 * Clicking a tile passes its type, model id and count to ClickAward, and OnBtnOKClick destroys the
 * panel and unregisters the delegate.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using LuaFramework;
public class ActiveCodingPanel : Base
{
    private GameObject imageTitle;//飞出的标题
    private GameObject Btn_Ok;
    /// <summary>
    /// ClickAward does nothing when this is null; when set it must carry an AwardInfoTitle
    /// component.
    /// </summary>
    public Transform goAwardTitle;//左边长条
    //飞出时间
    public float title_Speed = 10.0f;
    /// <summary>
    /// Scroll view content that receives the reward tiles; it is looked up in Start, so
    /// ShowAwardInEff needs Start to have run first.
    /// </summary>
    public GameObject parent;
    /// <summary>
    /// Kept in a field so the delegate registered in Awake can be removed in OnBtnOKClick.
    /// </summary>
    private NetworkManager.ReceiveMessageDelegate msgDelegate;
    /// <summary>
    /// Last reward JSON read from a successful reply; empty until one arrives.
    /// </summary>
    string strAwardList = string.Empty;
    /// <summary>
    /// One cached 0.2-second wait, reused between reward tiles so each tile appears after the one
    /// before it.
    /// </summary>
    WaitForSeconds waitSec = new WaitForSeconds(0.2f);
    void Awake()
    {
        // Registered in Awake, before Start runs, so replies reach the panel from the moment it
        // exists; OnBtnOKClick is the only place in this class that removes it.
        msgDelegate = MsgDelegate;
        NetManager.AddMessageDelegate(msgDelegate);
    }
    private void Start()
    {

        Btn_Ok = transform.FindChild("Button_PresentOk").gameObject;
        imageTitle = transform.FindChild ("Image_title").gameObject;
        StartCoroutine (moveimage ());

        parent = transform.FindChild("Scroll View/Viewport/Content").gameObject;
       
    }
	/// <summary>
	/// Waits one frame, slides the title to local position (0, 185, 0) over 0.5 seconds with
	/// DOTween, then wires the OK button to OnBtnOKClick when Btn_Ok is set.
	/// </summary>
	IEnumerator moveimage()
    {
		yield return null;
        imageTitle.transform.DOLocalMove(new Vector3(0, 185f, 0),0.5f);
    	if(Btn_Ok!=null) {
			Btn_Ok.GetComponent<Button> ().onClick.AddListener(()=>{
				OnBtnOKClick();
				
			});
       } 
    }
    //OK按钮
    public void OnBtnOKClick()
    {
        // Destroying the panel also stops its coroutines, so an award list still being shown stops
        // at the current tile.
        DestroyObject(gameObject);
        // Unregisters the delegate so later replies no longer reach the destroyed panel.
        NetManager.DelMessageDelegate(msgDelegate);
    }   
    /// <summary>
    /// Called by NetManager for each incoming message; only UNITY_ACTIVECODING is handled, and
    /// other messages are left unread.
    /// </summary>
    public void MsgDelegate(NetBitStream bitStream)
    {
        //激活礼包
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.UNITY_ACTIVECODING)
        {
            // The first byte is the result code; on success the reward string follows it.
            byte Result = bitStream.ReadByte();
            switch (Result)
            {
                // Success: the reward string is shown tile by tile while the panel stays open.
                case 0:
                    strAwardList = bitStream.ReadString();
                    if (gameObject != null)
                        StartCoroutine(ShowAwardList(strAwardList));
                    break;
                // Codes 1 to 8 each show one error dialog with a single confirm button and then
                // close the panel.
                case 1: DialogManager.CreateSingleButtonDialog("用户未登录。", null, null, "确定", null);
                    OnBtnOKClick();
                    break;
                case 2: DialogManager.CreateSingleButtonDialog("激活码不存在。", null, null, "确定", null);
                    OnBtnOKClick();
                    break;
                case 3: DialogManager.CreateSingleButtonDialog("激活码已使用。", null, null, "确定", null);
                    OnBtnOKClick();
                    break;
                case 4: DialogManager.CreateSingleButtonDialog("激活码已禁用。", null, null, "确定", null);
                    OnBtnOKClick();
                    break;
                case 5: DialogManager.CreateSingleButtonDialog("已经使用过此激活码。", null, null, "确定", null);
                    OnBtnOKClick();
                    break;
                case 6: DialogManager.CreateSingleButtonDialog("已经使用过相同类型的激活码。", null, null, "确定", null);
                    OnBtnOKClick();
                    break;
                case 7: DialogManager.CreateSingleButtonDialog("激活码不能为空。", null, null, "确定", null);
                    OnBtnOKClick();
                    break;
                case 8: DialogManager.CreateSingleButtonDialog("无法使用激活码。", null, null, "确定", null);
                    OnBtnOKClick();
                    break;
                // Unknown codes leave the panel open and show no message.
                default:
                    break;
            }
        }

    }
    /// <summary>
    /// Shows rewards in a fixed order: gold as type 1, diamond as type 2, each item entry, then
    /// provisions as type 4, with a 0.2-second wait after every tile. An empty string shows
    /// nothing. The gold, diamond and provisions values are cast to int, so they must be JSON
    /// integers.
    /// </summary>
    public IEnumerator ShowAwardList(string strAward)
    {
        //载入列表
        if (strAward != string.Empty)
        {
            JsonData arrAward = JsonMapper.ToObject(strAward);
            if (arrAward != null)
            {
                // Each key is optional and is checked before it is read.
                if (((IDictionary)arrAward).Contains("gold"))
                {
                    ShowAwardInEff(1, (int)arrAward["gold"]);
                    yield return waitSec;
                }
                if (((IDictionary)arrAward).Contains("diamond"))
                {
                    ShowAwardInEff(2, (int)arrAward["diamond"]);
                    yield return waitSec;
                }
                //奖励道具
                if (((IDictionary)arrAward).Contains("item"))
                {
                    // Entries are separated by '|', and each one holds category, model id and
                    // count separated by commas; e.g. "1,1001,2|9,500,3" gives ShowAwardInEff(31,
                    // 2, 1001) and then ShowAwardInEff(39, 3, 500).
                    string[] arrStr_Va = ((string)arrAward["item"]).Split('|');
                    for (int j = 0; j < arrStr_Va.Length; j++)
                    {
                        string[] arrStr_obj = arrStr_Va[j].Split(',');

                        // Categories 3, 6, 7 and 8 all map to tile type 33, 9 maps to 39 and 99 to
                        // 399; a category not listed adds no tile. An entry with fewer than three
                        // fields or non-numeric parts throws.
                        switch (int.Parse(arrStr_obj[0]))
                        {
                            //装备					
                            case 1:
                                ShowAwardInEff(31, int.Parse(arrStr_obj[2]), int.Parse(arrStr_obj[1]));
                                break;
                            //异兽
                            case 2:
                                ShowAwardInEff(32, int.Parse(arrStr_obj[2]), int.Parse(arrStr_obj[1]));
                                break;
                            //材料
                            case 3:
                                ShowAwardInEff(33, int.Parse(arrStr_obj[2]), int.Parse(arrStr_obj[1]));
                                break;
                            //宝石碎片
                            case 6:
                                ShowAwardInEff(33, int.Parse(arrStr_obj[2]), int.Parse(arrStr_obj[1]));
                                break;
                            //装备碎片
                            case 7:
                                ShowAwardInEff(33, int.Parse(arrStr_obj[2]), int.Parse(arrStr_obj[1]));
                                break;
                            //异兽碎片
                            case 8:
                                ShowAwardInEff(33, int.Parse(arrStr_obj[2]), int.Parse(arrStr_obj[1]));
                                break;
                            //道具
                            case 9:
                                ShowAwardInEff(39, int.Parse(arrStr_obj[2]), int.Parse(arrStr_obj[1]));
                                break;
                            //异兽碎片
                            case 99:
                                ShowAwardInEff(399, int.Parse(arrStr_obj[2]), int.Parse(arrStr_obj[1]));
                                break;
                        }
                        // The pause runs once per entry, whichever branch was taken.
                        yield return waitSec;
                    }
                }
                if (((IDictionary)arrAward).Contains("provisions"))
                {
                    ShowAwardInEff(4, (int)arrAward["provisions"]);
                    yield return waitSec;
                }

            }
        }
    }
    //页面展示奖励
    private void ShowAwardInEff(int iType, int iNum,int iModelID=0)
    {
        // Builds one reward tile under parent from the Match_EndAwardOne UI type. The iType branch
        // activates the matching sub-panel, updates totals or cached lists, sets the background
        // and icon, and plays a sound. Every tile then gets its count text, a scale-in tween and a
        // click handler. In this method iModelID is read only by types 31, 32, 33, 39 and 399.
        Transform tfAward = UIManager.AddChild(parent.transform, EUIType.Match_EndAwardOne).transform;
        //积分				
        if (iType == 0)
        {
            tfAward.FindChild("ImgAwardAchievement").gameObject.SetActive(true);
            SoundManager.PlayGetAward(2);
        }
        //金额收入
        else if (iType == 1)
        {
            // Gold goes in the first amount with zero in the second; type 2 below uses the second
            // slot and type 4 a third argument.
            this.AppDelegate.SetCoinAndYuanBao(iNum, 0);
            tfAward.FindChild("ImgAward").gameObject.SetActive(true);
            UIManager.SetCoinImage(tfAward.FindChild("ImgAward").GetComponent<Image>(), 1, iNum);
            SoundManager.PlayGetAward(1);
        }
        //元宝收入
        else if (iType == 2)
        {
            this.AppDelegate.SetCoinAndYuanBao(0, iNum);
            tfAward.FindChild("ImgAwardYuanBao").gameObject.SetActive(true);
            UIManager.SetCoinImage(tfAward.FindChild("ImgAwardYuanBao").GetComponent<Image>(), 2, iNum);
            SoundManager.PlayGetAward(1);
        }
        //双11SD卡
        else if (iType == 4)
        {
            this.AppDelegate.SetCoinAndYuanBao(0, 0, iNum);
            tfAward.FindChild("ImgAwardPay").gameObject.SetActive(true);
            UIManager.SetCoinImage(tfAward.FindChild("ImgAwardPay").GetComponent<Image>(), 3, iNum);
            SoundManager.PlayGetAward(1);
        }
        //装备
        else if (iType == 31)
        {
            tfAward.FindChild("ItemEquipPanel").gameObject.SetActive(true);
            // The background sprite name is "Equip_0" followed by the model's quality, e.g.
            // quality 3 gives Equip_03; when the model is not found, the prefab's background
            // stays.
            EquipModelClass equipModelClass = DataModelController.GetInstance().GetEquipModelClassByModelID(iModelID);
            if (equipModelClass != null)
            {
                UIManager.SetImage(tfAward.Find("ItemEquipPanel").Find("ImgBg").GetComponent<Image>(), ImgPathName.ChangKu, "Equip_0" + equipModelClass.Quality);
            }
            Sprite sprite = null;
            sprite = ResManager.LoadItemIconByCategory(ItemCategories.Equip, iModelID);
            if (sprite != null)
                tfAward.Find("ItemEquipPanel").Find("ImgIcon").GetComponent<Image>().overrideSprite = sprite;
            SoundManager.PlayGetAward(2);
            // ImgAdd marks an equipment reward that isEquipTrue finds to be an upgrade for one of
            // the player's units.
            if (isEquipTrue(iModelID))
            {
                tfAward.FindChild("ImgAdd").gameObject.SetActive(true);
            }
            // Asks NetManager for the item list of every category once the tile is set up.
            NetManager.GetItemList((byte)ItemCategory.All);
        }
        //异兽
        else if (iType == 32)
        {
            tfAward.FindChild("ItemUpPanel").gameObject.SetActive(true);
            UpItemModelClass upItemModelClass = DataModelController.GetInstance().GetUpItemModelClassByModelID(iModelID);
            if (upItemModelClass != null)
            {
                UIManager.SetImage(tfAward.Find("ItemUpPanel").Find("ImgBg").GetComponent<Image>(), ImgPathName.ChangKu, "up_0" + upItemModelClass.Quality);
            }
            Sprite sprite = ResManager.LoadItemIconByCategory(ItemCategories.Item, iModelID);
            if (sprite != null)
                tfAward.Find("ItemUpPanel").Find("ImgIcon").GetComponent<Image>().overrideSprite = sprite;
            SoundManager.PlayGetAward(2);
            // ImgAdd shows when the model id is in the list returned by AppDelegate.GetUpCardList.
            if (AppDelegate.GetUpCardList().Contains(iModelID))
            {
                tfAward.FindChild("ImgAdd").gameObject.SetActive(true);
            }
            NetManager.GetItemList((byte)ItemCategory.All);
        }
        //道具
        else if (iType == 33 || iType == 39)
        {
            // Sets the cached tool dictionary to null before the item list is requested again at
            // the end of this branch.
            this.AppDelegate.dicMyToolList = null;
            ToolModelClass tmc = DataModelController.GetInstance().GetToolModelClassByModelID(iModelID);
            Image image = tfAward.FindChild("ItemToolPanel").GetComponent<Image>();
            image.enabled = true;
            // Type 33 chooses its background by tool quality ("res_0" plus quality); type 39
            // chooses it by SubCategory 1 to 3, and other subcategories keep the prefab
            // background.
            if (iType == 33)
            {
                UIManager.GetInstance().SetImageByPathName(image, "ChangKu", "res_0" + tmc.Quality);
            }
            else if (iType == 39)
            {
                if (tmc.SubCategory == 1)
                {
                    UIManager.GetInstance().SetImageByPathName(image, "ChangKu", "debris_01");
                }
                else if (tmc.SubCategory == 2)
                {
                    UIManager.GetInstance().SetImageByPathName(image, "ChangKu", "debris_02");
                }
                else if (tmc.SubCategory == 3)
                {
                    UIManager.GetInstance().SetImageByPathName(image, "ChangKu", "debris_03");
                }

            }
            image.gameObject.SetActive(true);
            Sprite sprite = ResManager.LoadItemIconByCategory(ItemCategories.Tool, iModelID);
            if (sprite != null)
                tfAward.FindChild("ItemToolPanel").Find("ImgIcon").GetComponent<Image>().overrideSprite = sprite;
            SoundManager.PlayGetAward(2);
            NetManager.GetItemList((byte)ItemCategory.All);
        }
        //宝石碎片
        else if (iType == 399)
        {
            // Debris tiles use a unit model: its IconID gives the face icon, and SubType 1, 3 and
            // 0 choose debris_03, debris_02 and debris_01; if the model is not found, both images
            // stay as in the prefab.
            UnitModelClass umc = DataModelController.GetInstance().GetUnitModelClassByModelID(iModelID);
            tfAward.FindChild("ItemDebrisPanel").gameObject.SetActive(true);
            Image imgBg = tfAward.FindChild("ItemDebrisPanel").Find("ImgBg").GetComponent<Image>();
            if (umc != null)
            {
                UIManager.GetInstance().SetImage(tfAward.FindChild("ItemDebrisPanel").Find("ImgIcon").GetComponent<Image>(), ImgPathName.UnitFace, "face_" + umc.IconID);
                if (umc.SubType == 1)
                {
                    UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_03");

                }
                else if (umc.SubType == 3)
                {
                    UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_02");

                }
                else if (umc.SubType == 0)
                {
                    UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_01");
                }


            }
            SoundManager.PlayGetAward(2);
            // This branch refreshes the unit list instead of the item list.
            NetManager.GetUnitList();
        }
        tfAward.FindChild("TextAwardNum").GetComponent<Text>().text = "" + iNum;
        // Each tile starts at double size and shrinks to normal over 0.2 seconds, the same length
        // as the wait between tiles.
        tfAward.localScale = new Vector3(2.0f, 2.0f, 2.0f);
        tfAward.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
        tfAward.gameObject.SetActive(true);

        // The lambda captures this tile and its values, so each tile opens its own details.
        tfAward.GetComponent<Button>().onClick.AddListener(
            () =>
            {
                ClickAward(tfAward, iType, iModelID, iNum);
            }
            );
        // Once there are more than 10 tiles, the ContentSizeFitter is switched on so the content
        // resizes to its children and can scroll; nothing here switches it off again.
        if (parent.transform.childCount > 10)
        {
            if (!parent.GetComponent<ContentSizeFitter>().enabled)
            {
                parent.GetComponent<ContentSizeFitter>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Plays a click sound and, when goAwardTitle is set, opens the detail view for the tile's type
    /// on its AwardInfoTitle, passing the tile transform; types 4 and 39 match no branch and show
    /// no details.
    /// </summary>
    private void ClickAward(Transform tfAward, int iType, int iModelID, int iNum)
    {
        SoundManager.PlayerDianJi();
        //显示列表信息					
        if (goAwardTitle != null)
        {
            //积分		
            if (iType == 0)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowAchievement(1, iNum, tfAward);
            }
            //金币
            else if (iType == 1)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowCoinInfo(1, iNum, tfAward);
            }
            //元宝
            else if (iType == 2)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowYuanBaoInfo(1, iNum, tfAward);
            }
            //装备
            else if (iType == 31)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowEquipInfo(1, iModelID, iNum, tfAward);
            }
            //异兽
            else if (iType == 32)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowUpItemInfo(1, iModelID, iNum, tfAward);
            }
            //道具
            else if (iType == 33)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowToolInfo(1, iModelID, iNum, tfAward);
            }
            //碎片
            else if (iType == 399)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowDebrisInfo(1, iModelID, iNum, tfAward);
            }

        }
    }
    //是否装备上
    private bool isEquipTrue(int iModelID)
    {
        // Returns true when some unit in dicMyBaseUnitList can take this equipment as an upgrade:
        // its type equals Armsdemand, it is Locked, its StarNum is at least quality minus one, and
        // the matching slot is empty or holds a different, weaker piece. Each break leaves only
        // the slot loop for the current unit; the foreach stops once a unit qualifies.
        EquipModelClass emc = DataModelController.GetInstance().GetEquipModelClassByModelID(iModelID);
        bool isHasEquip = false;
        foreach (KeyValuePair<int, UnitClass> kvp in this.AppDelegate.dicMyBaseUnitList)
        {
            if (isHasEquip)
                break;
            if (emc.Armsdemand == kvp.Value.UnitType)
            {
                if (kvp.Value.Locked)
                {
                    // E.g. a quality 3 piece needs StarNum 2 or more.
                    if ((emc.Quality - 1) <= kvp.Value.StarNum)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            // Only the slot whose index plus one equals Category is checked; slot
                            // 0 is compared on crit, slot 1 on defences and slot 2 on attack.
                            if (emc.Category == j + 1 && kvp.Value.ArrEquip[j] != 0)
                            {
                                // The same model already fitted does not count as an upgrade.
                                if (kvp.Value.ArrEquip[j] == iModelID)
                                {
                                    break;
                                }
                                else
                                {

                                    // The fitted piece is looked up in dicMyEquipList by the id
                                    // stored in the slot; if it has higher quality, it is kept.
                                    if (this.AppDelegate.dicMyEquipList[kvp.Value.ArrEquip[j]].Quality > emc.Quality)
                                    {
                                        break;
                                    }
                                    else if (this.AppDelegate.dicMyEquipList[kvp.Value.ArrEquip[j]].Quality == emc.Quality)
                                    {
                                        if (j == 0)
                                        {
                                            // The new piece's crit rate times crit damage must
                                            // beat the fitted CritValue times CritRate.
                                            if (emc.Critrate * emc.Critdamage <= this.AppDelegate.dicMyEquipList[kvp.Value.ArrEquip[j]].CritValue * this.AppDelegate.dicMyEquipList[kvp.Value.ArrEquip[j]].CritRate)
                                            {
                                                break;
                                            }
                                        }
                                        else if (j == 1)
                                        {
                                            // The sum of both defence differences must be
                                            // positive; e.g. +10 defence and -15 magic defence
                                            // give -5, so this is no upgrade.
                                            int defenceSub = emc.Defence - this.AppDelegate.dicMyEquipList[kvp.Value.ArrEquip[j]].Defence;
                                            int magicSub = emc.MagicDefence - this.AppDelegate.dicMyEquipList[kvp.Value.ArrEquip[j]].MagicDefence;
                                            if (defenceSub + magicSub <= 0)
                                            {
                                                break;
                                            }
                                        }
                                        else if (j == 2)
                                        {
                                            if (emc.Attack <= this.AppDelegate.dicMyEquipList[kvp.Value.ArrEquip[j]].Attack)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    // Reached when the fitted piece has lower quality, or equal
                                    // quality and weaker stats.
                                    isHasEquip = true;
                                }

                            }
                            else if (emc.Category == j + 1 && kvp.Value.ArrEquip[j] == 0)
                            {
                                // An empty matching slot always counts as an upgrade.
                                isHasEquip = true;
                            }
                        }
                    }
                }
            }

        }
        return isHasEquip;
    }

}
