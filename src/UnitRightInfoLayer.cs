/*
 * Fills a unit detail panel from either an owned unit (UnitClass) or a unit template
 * (UnitModelClass). It sets the stars, skill icons, shard progress bar, type, name and three gear
 * slots. showChooseEqu starts a gear pick mode: it slides the scene objects "ToolDetailPanel" and
 * "UnitInfoDetail" 451.5 units left, marks the chosen slot, and lists the other owned gear of the
 * same model in a scroll view. Back and showRightLayer slide both objects back. bChoose records
 * whether the shift is in force. Gear data is read from AppDelegate.dicMyEquipList, keyed by the
 * ids stored in ArrEquip.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;
using DG.Tweening;

public class UnitRightInfoLayer : Base {
	

	public Transform tfStarParent;
	public Transform tfSkillParent;
	public Transform tfEquipParent;
	public Transform tfProfessionaParent;
	public Transform tfDetailTop;
	public Transform tfScrollView;
	public Image ImgChip;
	public Text textChipNum;
	public UnitType utype;
	public Text textPro;
	public Text textName;
	public Image ImgRight;

	private UnitClass unitclass;
	/// <summary>
	/// Set by showChooseEqu to the 1-based slot number that was picked.
	/// </summary>
	private int iChooseIndex;
	private NetworkManager.ReceiveMessageDelegate msgDelegate;
	/// <summary>
	/// True while pick mode has moved the two panels left, so showChooseEqu shifts them only once
	/// and showRightLayer knows to shift them back.
	/// </summary>
	private bool bChoose = false;
	/// <summary>
	/// Id of the last same-model item showChooseEqu put in the list, so with several matches it
	/// holds the last one visited.
	/// </summary>
	private int iChooseEqu;
	


	void Start()
	{
		msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
		
		NetManager.AddMessageDelegate(msgDelegate);
	}


	public void showRightLayer(UnitClass uClass)
	{

		// Showing a new unit ends pick mode: the -451.5 shift is undone, skills are shown again
		// and the marks on slots 1 to 3 are cleared.
		if (bChoose)
		{
			GameObject.Find("ToolDetailPanel").transform.localPosition += new Vector3(451.5f,0,0);
			GameObject.Find("UnitInfoDetail").transform.localPosition += new Vector3(451.5f,0,0);
			bChoose = false;
			tfSkillParent.gameObject.SetActive(true);
			ImgRight.gameObject.SetActive(false);
			for (int i = 1; i<=3; i++)
			{
				tfEquipParent.transform.Find("ImgToolBg"+i).Find("ImgChoose"+i).gameObject.SetActive(false);
			}

		}
		// Kept even when null, because showChooseEqu reads ArrEquip from it later.
		unitclass = uClass;
		if (uClass!=null)
		{
			//星星
			// Stars of the unit shown before are switched off first.
			foreach (Transform tfStar in tfStarParent)
			{
				tfStar.gameObject.SetActive(false);
			}
			if (uClass.StarNum > 0)
			{
				// This needs children named ImgStar1 up to StarNum.
				for (int j = 1; j<=uClass.StarNum; j++)
				{
					tfStarParent.FindChild("ImgStar"+j).gameObject.SetActive(true);
				}
			}

			//技能
			if (uClass.SkillNum > 0)
			{
				// Needs children ImageSkill1 up to SkillNum and at least SkillNum entries in
				// ListSkill; icons above SkillNum keep whatever state they had.
				for (int j = 1; j<=uClass.SkillNum; j++)
				{
					Image skillImg = tfSkillParent.FindChild("ImageSkill"+j).GetComponent<Image>();
					tfSkillParent.FindChild("ImageSkill"+j).gameObject.SetActive(true);
					UIManager.GetInstance().SetImage(skillImg, ImgPathName.Skills,"skill_"+uClass.ListSkill[j-1].ModelID);
				}
			}

			//金币/源石
			if (ImgChip != null)
			{
				int iNeedChip = System.Convert.ToInt32(uClass.ToolNum);
				int int_num = 0;
				// StarNeed is read as "star,count" pairs joined by '|', and the pair for StarNum+1
				// gives the shards needed for the next star. Example: with "2,20|3,50", StarNum 2
				// and ToolNum 25, int_num is 50, the text is "25/50" and the bar width is
				// 147*25/50 = 73.5.
				string[] _starArr = uClass.ModelClass.StarNeed.Split('|');
				foreach (var str_star in _starArr) {
					string[] _arr = str_star.Split(',');
					if(System.Convert.ToInt32(_arr[0])== (System.Convert.ToInt32(uClass.StarNum)+1))
					{
						int_num = System.Convert.ToInt32(_arr[1]);
					}
					
				}
				// At the top star StarNeed has no next entry: the bar is full.
				textChipNum.text = int_num > 0 ? iNeedChip+"/"+int_num : "已达最大星级";
				float iX = int_num > 0 ? (147) * ((float)iNeedChip / (int_num)) : 147;		            
				ImgChip.rectTransform.sizeDelta = new Vector2(iX,13);
			}

			utype.Show(uClass.UnitType);
			// UnitType is used directly as an index into the type name table.
			textPro.text = "" + Contans.arrUnitTypeName[uClass.UnitType];
			textName.text = "" +uClass.Name;
			
			//装备
			for (int j = 1; j <= uClass.ArrEquip.Length; j++)
			{
				if (uClass.ArrEquip[j-1] >0)
				{
					int iEquNum = 0;
					iEquNum = System.Convert.ToInt32(uClass.ArrEquip[j-1]);

					if (AppDelegate.dicMyEquipList!=null)
					{
						Transform tran_equ = tfEquipParent.FindChild("ImgToolBg"+j).transform;
						GameObject imageEqu = tran_equ.FindChild("ImageEqu"+j).gameObject;
						imageEqu.SetActive(true);

						GameObject imageTool = tran_equ.FindChild("ImgTool").gameObject;
						
						// The frame sprite name comes from the item's Quality, so Quality 3 gives
						// "Equip_03".
						UIManager.GetInstance().SetImage(imageTool.transform.GetComponent<Image>(), ImgPathName.ChangKu,"Equip_0"+AppDelegate.dicMyEquipList[iEquNum].Quality);

						// The gear face always gets the "card_1" image, whatever the item.
						UIManager.GetInstance().SetImage(imageEqu.transform.GetComponent<Image>(), ImgPathName.UnitFace,"card_1");
					}
				}
				else
				{
					// An empty slot hides the gear of the unit shown before.
					tfEquipParent.FindChild("ImgToolBg"+j).FindChild("ImageEqu"+j).gameObject.SetActive(false);
				}
			}
		}
	}

	public void showChooseEqu(int iNum)
	{

		// iNum is 1-based and indexes ArrEquip as iNum-1. unitclass must already be set by
		// showRightLayer.
		iChooseIndex = iNum;
		tfSkillParent.gameObject.SetActive(false);
		// The panels shift only on the first pick, so clicking another slot does not move them
		// further.
		if (!bChoose)
		{
			GameObject.Find("ToolDetailPanel").transform.localPosition += new Vector3(-451.5f,0,0);
			GameObject.Find("UnitInfoDetail").transform.localPosition += new Vector3(-451.5f,0,0);
			bChoose = true;
			tfSkillParent.gameObject.SetActive(false);
			ImgRight.gameObject.SetActive(true);
		}
		// Exactly the picked slot gets its ImgChoose mark, and all the others lose theirs.
		for (int j = 1; j <= unitclass.ArrEquip.Length; j++)
		{
			if (j == iNum)
			{
				tfEquipParent.transform.Find("ImgToolBg"+j).Find("ImgChoose"+j).gameObject.SetActive(true);
			}
			else
			{
				tfEquipParent.transform.Find("ImgToolBg"+j).Find("ImgChoose"+j).gameObject.SetActive(false);
			}
		}

		if (tfScrollView.childCount > 0)
		{
			foreach ( Transform child in tfScrollView)
			{
				Destroy(child.gameObject);
			}
		}

		// An empty slot leaves the list empty and the top detail as it was.
		if (unitclass.ArrEquip[iNum-1] >0)
		{
			int iEquNum = 0;
			iEquNum = System.Convert.ToInt32(unitclass.ArrEquip[iNum-1]);
			
			if (AppDelegate.dicMyEquipList!=null)
			{
				GameObject imageEqu = tfDetailTop.FindChild("ImageEqu").gameObject;
				imageEqu.SetActive(true);
				
				GameObject image = tfDetailTop.FindChild("Image").gameObject;
				
				UIManager.GetInstance().SetImage(image.transform.GetComponent<Image>(), ImgPathName.ChangKu,"Equip_0"+AppDelegate.dicMyEquipList[iEquNum].Quality);
				tfDetailTop.transform.FindChild("CritRateValueText").GetComponent<Text>().text = ""+AppDelegate.dicMyEquipList[iEquNum].CritRate + "%";

				tfDetailTop.transform.FindChild("CritDemageValueText").GetComponent<Text>().text = ""+AppDelegate.dicMyEquipList[iEquNum].CritValue;
			}

			// Scans all owned gear for items with the same ModelID as the equipped one but a
			// different ID. Each match gets a new ToolDes entry from UIManager, which is filled in
			// and moved under the scroll view.
			foreach (int j in AppDelegate.dicMyEquipList.Keys)
			{
				if (AppDelegate.dicMyEquipList[j].ModelID == AppDelegate.dicMyEquipList[iEquNum].ModelID && AppDelegate.dicMyEquipList[j].ID != AppDelegate.dicMyEquipList[iEquNum].ID)
				{
					GameObject tool = UIManager.GetInstance().GetChild(EUIType.ToolDes);
					iChooseEqu = AppDelegate.dicMyEquipList[j].ID;

					GameObject image = tool.transform.FindChild("ImgKuang").gameObject;
					
					UIManager.GetInstance().SetImage(image.transform.GetComponent<Image>(), ImgPathName.ChangKu,"Equip_0"+AppDelegate.dicMyEquipList[j].Quality);
					tool.transform.FindChild("CritRateValueText").GetComponent<Text>().text = ""+AppDelegate.dicMyEquipList[j].CritRate + "%";
					tool.transform.FindChild("CritDemageValueText").GetComponent<Text>().text = ""+AppDelegate.dicMyEquipList[j].CritValue;
					tool.transform.FindChild("LvText").GetComponent<Text>().text = ""+AppDelegate.dicMyEquipList[j].Lvl;
					tool.transform.FindChild("ProfessionText").GetComponent<Text>().text = ""+Contans.arrUnitTypeName[AppDelegate.dicMyEquipList[j].EquipModelClass.Armsdemand];
					tool.transform.FindChild("ToolNameText").GetComponent<Text>().text = ""+AppDelegate.dicMyEquipList[j].NamePre + AppDelegate.dicMyEquipList[j].Name;
					tool.transform.parent = tfScrollView.transform;
				}
			}
		}

	}
	/// <summary>
	/// Leaves pick mode: both panels move right by 451.5 and the skill view returns. The slot marks
	/// are left as they are.
	/// </summary>
	public void Back()
	{
		GameObject.Find("ToolDetailPanel").transform.localPosition += new Vector3(451.5f,0,0);
		GameObject.Find("UnitInfoDetail").transform.localPosition += new Vector3(451.5f,0,0);
		tfSkillParent.gameObject.SetActive(true);
		bChoose = false;
		ImgRight.gameObject.SetActive(false);
	}
	public void changeEqu()
	{
		
	}

	/// <summary>
	/// Shows a unit template that the player does not own. All stars are switched off, and progress
	/// is shown as 0 against the entry for star 1. Example: with "1,10|2,20" the text is "0/10" and
	/// the bar width is 0.
	/// </summary>
	public void showRightModelLayer(UnitModelClass uClass)
	{
		if (uClass!=null)
		{
			// Stars of the unit shown before are switched off first.
			foreach (Transform tfStar in tfStarParent)
			{
				tfStar.gameObject.SetActive(false);
			}
			//金币/源石
			if (ImgChip != null)
			{
				int iNeedChip = 0;
				int int_num = 0;
				string[] _starArr = uClass.StarNeed.Split('|');
				foreach (var str_star in _starArr) {
					string[] _arr = str_star.Split(',');
					if(System.Convert.ToInt32(_arr[0])== (1))
					{
						int_num = System.Convert.ToInt32(_arr[1]);
					}
					
				}
				textChipNum.text = iNeedChip+"/"+int_num; 		            
				float iX = (147) * ((float)iNeedChip / (int_num));		            
				ImgChip.rectTransform.sizeDelta = new Vector2(iX,13);
			}
			
			// The type is cast to byte because UnitType.Show takes a byte index.
			utype.Show((byte)uClass.Type);
			textPro.text = "" + Contans.arrUnitTypeName[uClass.Type];
			textName.text = "" +uClass.Name;
			
			//技能
			if (uClass.SkillNum > 0)
			{
				for (int j = 1; j<=uClass.SkillNum; j++)
				{
					Image skillImg = tfSkillParent.FindChild("ImageSkill"+j).GetComponent<Image>();
					tfSkillParent.FindChild("ImageSkill"+j).gameObject.SetActive(true);
					UIManager.GetInstance().SetImage(skillImg, ImgPathName.Skills,"skill_"+uClass.ArrSkillID[j-1]);
				}
			}
			
			//装备
			for (int j = 1; j <= 3; j++)
			{
				if (uClass.ArrEquip[j-1] >0)
				{
					int iEquNum = 0;
					iEquNum = System.Convert.ToInt32(uClass.ArrEquip[j-1]);
					
					if (AppDelegate.dicMyEquipList!=null)
					{
						AppDelegate.SetCoinAndYuanBao(0,0);
						Transform tran_equ = tfEquipParent.FindChild("ImgToolBg"+j).transform;
						GameObject imageEqu = tran_equ.FindChild("ImageEqu"+j).gameObject;
						imageEqu.SetActive(true);
						
						GameObject imageTool = tran_equ.FindChild("ImgTool").gameObject;
						
						UIManager.GetInstance().SetImage(imageTool.transform.GetComponent<Image>(), ImgPathName.ChangKu,"Equip_0"+AppDelegate.dicMyEquipList[iEquNum].Quality);
						
						UIManager.GetInstance().SetImage(imageEqu.transform.GetComponent<Image>(), ImgPathName.UnitFace,"card_1");
					}
				}
				else
				{
					// An empty slot hides the gear of the unit shown before.
					tfEquipParent.FindChild("ImgToolBg"+j).FindChild("ImageEqu"+j).gameObject.SetActive(false);
				}
			}
		}
	}
	
	public void MsgDelegate(NetBitStream bitStream)
	{

	}




}
