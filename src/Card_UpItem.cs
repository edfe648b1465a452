/*
 * Drives one row of a card upgrade panel that shows four upgrade-item slots for a single arms-card
 * entry. Init reads that entry, picks which stat the reward raises, applies the level lock and
 * loads the four slot icons. It then gives each slot a state code and a button sprite, using a
 * comma-separated status string when one is given, or the level check and AppDelegate.dicUpModelid
 * when it is null. The card ids and state codes are kept for OnClick_Card, which passes the
 * clicked slot to the shared InsertCardScence's Card_Detail object. The reward button sends iid
 * and the reward type and value to that same scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;

public class Card_UpItem : Base {

	public Image Image_Lock;
	public Sprite[] image_Lock;
	public Text Name;
	public Text Reward_Intro;
	public Text Reward_Intro_2;
	public Text Needlevel;
	public GameObject gob_1;
	public GameObject gob_2;
	public GameObject gob_Title;
	public Image[] Image_Card;
	public Image[] Image_UpItem;
	public Image[] Button_Up;
	public Sprite[] Sprite_ButtonUp;
	public Button button_jiangli;
	/// <summary>
	/// Holds the four upgrade card ids Cardid1 to Cardid4 in slot order, so that a slot index
	/// selects its card.
	/// </summary>
	int[] carddid;
	/// <summary>
	/// Holds one state code per slot. Init sets 1 when the upgrade button is shown, 2 when the slot
	/// is filled, 3 when the slot is unlocked or not available, and 4 when the level is too low.
	/// The code is passed to Card_Detail.Init.
	/// </summary>
	int[] State;
	int iid;
	int hangid;
	int Jiangli;
	int iBagid;
	public int StateJiangli;
	public int StateValue;
	private InsertCardScence insertCardScene;
	private Dictionary<int,UpItemModelClass> DicUptemp;

	/// <summary>
	/// Screen position of the last clicked slot icon, passed to Card_Detail.Init.
	/// </summary>
	Vector2 vect_texiao;
	int needlevel_1;
	/// <summary>
	/// Height saved by Change_A or by the equipped branch of Init, and restored by Change_B. It is
	/// zero until one of these runs.
	/// </summary>
	Vector2 vect_now;
	byte Position;
	int BagId;
	// Use this for initialization
	void Start () {
		// Registers the reward click only once, in Start. Init does not add listeners, so calling
		// it again does not stack handlers.
		button_jiangli.onClick.AddListener (Onclick_jiangli);
	}

	public void Init(int ID,string str,Dictionary<int,ArmsCardModelClass> ArmCardId,int needlevel,string ifEquip)
	{
		//1. 获得养成模型数据字典
		DicUptemp = new Dictionary<int, UpItemModelClass> ();
		// The indexer lookups below throw if any of the four card ids is missing from this data.
		DicUptemp = DataModelContro.GetUpItemModelData ();

		needlevel_1 = needlevel;
		// Must run before insertCardScene is used at the iid lookup, because resetCard is what
		// finds the panel. It also clears the reward values, so a stat-less entry gives
		// StateJiangli 0.
		resetCard();
		hangid = ID;
		carddid = new int[4];
		State = new int[4];
		carddid [0] = ArmCardId [ID].Cardid1;
		carddid [1] = ArmCardId [ID].Cardid2;
		carddid [2] = ArmCardId [ID].Cardid3;
		carddid [3] = ArmCardId [ID].Cardid4;

		Name.text = ArmCardId [ID].Name;
		string str_Reward_Intro = string.Empty;
		StringBuilder sb = new StringBuilder ();
		// Only the first positive stat wins, in the order Hp, Damage, Soldiernum. For example, Hp
		// 0 and Damage 50 gives "+50", StateJiangli 2 and StateValue 50. If none is positive, both
		// labels show an empty string.
		if (ArmCardId [ID].Hp > 0) 
		{
			Reward_Intro.text = "生命值";
			sb.Append ("+");
			sb.Append (ArmCardId [ID].Hp.ToString ());
			Reward_Intro_2.text = "生命值";
			StateValue = ArmCardId [ID].Hp;
			StateJiangli = 1;
		} else if (ArmCardId [ID].Damage > 0) 
		{
			Reward_Intro.text = "伤害值";
			Reward_Intro_2.text = "伤害值";
			sb.Append ("+");
			sb.Append(ArmCardId [ID].Damage.ToString());
			StateValue = ArmCardId [ID].Damage;
			StateJiangli = 2;
		} else if (ArmCardId [ID].Soldiernum > 0) 
		{
			Reward_Intro.text = "士兵";
			Reward_Intro_2.text = "士兵";
			sb.Append ("+");
			sb.Append (ArmCardId [ID].Soldiernum.ToString ());
			StateValue = ArmCardId [ID].Soldiernum;
			StateJiangli = 3;
		}
			str_Reward_Intro = sb.ToString ();
		Reward_Intro.transform.FindChild ("Text").GetComponent<Text> ().text = str_Reward_Intro;
		Reward_Intro_2.transform.FindChild ("Text").GetComponent<Text> ().text = str_Reward_Intro;
		// For example, needlevel 10 against Needlv 12 shows the lock sprite and marks all four
		// slots 4. With needlevel 12 the lock is hidden and the slots start at 3.
		if (needlevel >= ArmCardId [ID].Needlv) 
		{
			Image_Lock.gameObject.SetActive (false);
			Needlevel.text = "等级:" + ArmCardId [ID].Needlv;
			Needlevel.color = new Color(28f/255f,240f/255f,240f/255f,1);
			State[0] = State[1] = State[2] = State[3] = 3;
		}
		else
		{
			Image_Lock.sprite = image_Lock [0];
			Image_Lock.gameObject.SetActive (true);
			Needlevel.text = "等级:" + ArmCardId [ID].Needlv;
			State[0] = State[1] = State[2] = State[3] = 4;
		}
		// Icons load from the "upitems_asset" bundle using each model's Icon path. UpItem_0 to
		// UpItem_3 are reused below for the CostGold and Quality values.
		UpItemModelClass UpItem_0 = DicUptemp [ArmCardId[ID].Cardid1];
		string str_path_0 = UpItem_0.Icon;
		Image_UpItem [0].sprite = ResManager.LoadSprite ("upitems_asset", str_path_0);

		UpItemModelClass UpItem_1 = DicUptemp [ArmCardId [ID].Cardid2];
		string str_path_1 = UpItem_1.Icon;
		Image_UpItem [1].sprite = ResManager.LoadSprite ( "upitems_asset", str_path_1);


		UpItemModelClass UpItem_2 = DicUptemp [ArmCardId [ID].Cardid3];
		string str_path_2 = UpItem_2.Icon;
		Image_UpItem [2].sprite = ResManager.LoadSprite ("upitems_asset", str_path_2);

		UpItemModelClass UpItem_3 = DicUptemp [ArmCardId [ID].Cardid4];
		string str_path_3 = UpItem_3.Icon;
		Image_UpItem [3].sprite = ResManager.LoadSprite ("upitems_asset", str_path_3);

		// str needs at least four comma-separated entries, since str1[0] to str1[3] are read
		// without a length check.
		if (str != null) {
			// iid is only assigned on this path. In the null-str case it keeps its earlier value,
			// and Onclick_jiangli sends whatever that value is.
			iid = int.Parse (insertCardScene.foeachLinkId(ID));
			string[] str1 = str.Split (',');
			// Shows gob_1 in place of gob_2 and sets Jiangli only when all four slots are "1" and
			// the row is not equipped.
			if(ifEquip == "0" && str1[0] == "1" && str1[1] == "1" && str1[2] == "1" && str1[3] == "1") 
			{
				gob_1.SetActive (true);
				gob_2.SetActive (false);
				Jiangli = 1;
			}
			// When equipped, the row shows the second lock sprite and its height is forced to 141.
			// The old size is kept in vect_now so Change_B can restore it.
			if(ifEquip == "1"){
				Image_Lock.gameObject.SetActive(true);
				Image_Lock.sprite = image_Lock[1];
				vect_now = GetComponent<RectTransform>().sizeDelta;
				float cha = 141f;
				Vector2 vect =new Vector2(GetComponent<RectTransform>().sizeDelta.x,cha);

				GetComponent<RectTransform>().sizeDelta = vect;
			}
			// For example, "1,0,1,1" marks slots 0, 2 and 3 as 2 with a quality frame. Slot 1 is
			// grayed and becomes 1 or 3. Entries other than "0" or "1" keep the state from the
			// level check.
			if (str1 [0] == "0") {
				UIManager.SetImgGray(Image_UpItem[0]);
				bool isopen = false;
				//1.升级模型的0索引变灰色
				int upID = ArmCardId [ID].Cardid1;
				// This sets state 1 without looking at the level check, so a locked row can still
				// show an active button here.
				if(this.AppDelegate.dicUpModelid.ContainsKey(upID))
				{
					isopen = true;
					Button_Up [0].gameObject.SetActive (true);
					State [0] = 1;
					//2. 判断当前金币是否小于花费金币，小于就是灰色按钮
					if(this.AppDelegate.GetCoinNum() >= UpItem_0.CostGold)
					{
						Button_Up [0].sprite = Sprite_ButtonUp [0];
					}
					else
					{
						Button_Up [0].sprite = Sprite_ButtonUp [1];
					}
				}

				// With no upgrade model known for this card, the slot keeps its gray icon but has
				// no button and is marked 3.
				if(!isopen)
				{
					Button_Up [0].gameObject.SetActive (false);
					State[0] = 3;
				}



			} else if (str1 [0] == "1") {
				// Clearing the material removes the gray effect that SetImgGray may have applied
				// to a reused row.
				State [0] = 2;
				Button_Up [0].gameObject.SetActive (false);
				Image_UpItem [0].material = null;
				Image_Card [0].gameObject.SetActive (true);
				// The frame sprite name is built by appending the model's Quality value to "up_0".
				this.UIManager.SetImageByPathName(Image_Card [0], "ChangKu", "up_0" + UpItem_0.Quality);
				Image_Card [0].transform.parent.FindChild ("ImgCard").gameObject.SetActive (true);
			}
			if (str1 [1] == "0") {
				UIManager.SetImgGray(Image_UpItem[1]);
				bool isopen = false;
				int upID = ArmCardId [ID].Cardid2;
				if(this.AppDelegate.dicUpModelid.ContainsKey(upID))
				{
					isopen = true;
					Button_Up [1].gameObject.SetActive (true);
					State [1] = 1;
					//2. 判断当前金币是否小于花费金币，小于就是灰色按钮
					if(this.AppDelegate.GetCoinNum() >= UpItem_1.CostGold)
					{
						Button_Up [1].sprite = Sprite_ButtonUp [0];
					}
					else
					{
						Button_Up [1].sprite = Sprite_ButtonUp [1];
					}
				}
				
				if(!isopen)
				{
					Button_Up [1].gameObject.SetActive (false);
					State[1] = 3;
				}

			} else if (str1 [1] == "1") {
				State [1] = 2;
				Button_Up [1].gameObject.SetActive (false);
				Image_UpItem [1].material = null;
				Image_Card [1].gameObject.SetActive (true);
				this.UIManager.SetImageByPathName(Image_Card [1], "ChangKu", "up_0" + UpItem_1.Quality);
				Image_Card [1].transform.parent.FindChild ("ImgCard").gameObject.SetActive (true);
			}
			if (str1 [2] == "0") {
				UIManager.SetImgGray(Image_UpItem[2]);
				bool isopen = false;
				int upID = ArmCardId [ID].Cardid3;
				if(this.AppDelegate.dicUpModelid.ContainsKey(upID))
				{
					isopen = true;
					Button_Up [2].gameObject.SetActive (true);
					State [2] = 1;
					//2. 判断当前金币是否小于花费金币，小于就是灰色按钮
					if(this.AppDelegate.GetCoinNum() >= UpItem_2.CostGold)
					{
						Button_Up [2].sprite = Sprite_ButtonUp [0];
					}
					else
					{
						Button_Up [2].sprite = Sprite_ButtonUp [1];
					}
				}
				
				if(!isopen)
				{
					State [2] = 3;
					Button_Up [2].gameObject.SetActive (false);
				}
			
			} 
			else if (str1 [2] == "1") 
			{
				State [2] = 2;
				Button_Up [2].gameObject.SetActive (false);
				Image_UpItem [2].material = null;
				Image_Card [2].gameObject.SetActive (true);
				this.UIManager.SetImageByPathName(Image_Card [2], "ChangKu", "up_0" + UpItem_2.Quality);
				Image_Card [2].transform.parent.FindChild ("ImgCard").gameObject.SetActive (true);
			}
			if (str1 [3] == "0") {
				UIManager.SetImgGray(Image_UpItem[3]);
				bool isopen = false;
				int upID = ArmCardId [ID].Cardid4;
				if(this.AppDelegate.dicUpModelid.ContainsKey(upID))
				{
					isopen = true;
					Button_Up [3].gameObject.SetActive (true);
					State [3] = 1;
					//2. 判断当前金币是否小于花费金币，小于就是灰色按钮
					if(this.AppDelegate.GetCoinNum() >= UpItem_3.CostGold)
					{
						Button_Up [3].sprite = Sprite_ButtonUp [0];
					}
					else
					{
						Button_Up [3].sprite = Sprite_ButtonUp [1];
					}
				}
				
				if(!isopen)
				{
					State [3] = 3;
					Button_Up [3].gameObject.SetActive (false);

				}

			}
			else if(str1[3] == "1") 
			{
				State [3] = 2;
				Button_Up [3].gameObject.SetActive (false);
				Image_UpItem [3].material = null;
				Image_Card [3].gameObject.SetActive (true);
				this.UIManager.SetImageByPathName(Image_Card [3], "ChangKu", "up_0" + UpItem_3.Quality);
				Image_Card [3].transform.parent.FindChild ("ImgCard").gameObject.SetActive (true);
			}

		} else if (str == null) {//防止仓库满的时候上将也跟着变灰
			// Without a status string, all four icons are grayed first, and buttons are only
			// revealed below when the level requirement is met. Otherwise the slots keep state 4.
			UIManager.SetImgGray(Image_UpItem[0]);
			UIManager.SetImgGray(Image_UpItem[1]);
			UIManager.SetImgGray(Image_UpItem[2]);
			UIManager.SetImgGray(Image_UpItem[3]);

			//1.1 首先进行判断，当前养成是否开启
			if(needlevel >= ArmCardId[ID].Needlv)
			{
				//1.2 判定每个升级卡牌是否开启
				if(this.AppDelegate.dicUpModelid.ContainsKey(ArmCardId[ID].Cardid1))
				{
					//1.2.1 更改按钮状态为使用状态
					Button_Up[0].gameObject.SetActive(true);
					State[0] = 1;
					//2. 判断当前金币是否小于花费金币，小于就是灰色按钮
					if(this.AppDelegate.GetCoinNum() >= UpItem_0.CostGold)
					{
						Button_Up [0].sprite = Sprite_ButtonUp [0];
					}
					else
					{
						Button_Up [0].sprite = Sprite_ButtonUp [1];
					}
					
					
				}
				if(this.AppDelegate.dicUpModelid.ContainsKey(ArmCardId[ID].Cardid2))
				{
					//1.2.1 更改按钮状态为使用状态
					Button_Up[1].gameObject.SetActive(true);
					State[1] = 1;
					//2. 判断当前金币是否小于花费金币，小于就是灰色按钮
					if(this.AppDelegate.GetCoinNum() >= UpItem_1.CostGold)
					{
						Button_Up [1].sprite = Sprite_ButtonUp [0];
					}
					else
					{
						Button_Up [1].sprite = Sprite_ButtonUp [1];
					}
				}
				if(this.AppDelegate.dicUpModelid.ContainsKey(ArmCardId[ID].Cardid3))
				{
					//1.2.1 更改按钮状态为使用状态
					Button_Up[2].gameObject.SetActive(true);
					State[2] = 1;
					//2. 判断当前金币是否小于花费金币，小于就是灰色按钮
					if(this.AppDelegate.GetCoinNum() >= UpItem_2.CostGold)
					{
						Button_Up [2].sprite = Sprite_ButtonUp [0];
					}
					else
					{
						Button_Up [2].sprite = Sprite_ButtonUp [1];
					}
				}
				if(this.AppDelegate.dicUpModelid.ContainsKey(ArmCardId[ID].Cardid4))
				{
					//1.2.1 更改按钮状态为使用状态
					Button_Up[3].gameObject.SetActive(true);
					State[3] = 1;
					//2. 判断当前金币是否小于花费金币，小于就是灰色按钮
					if(this.AppDelegate.GetCoinNum() >= UpItem_3.CostGold)
					{
						Button_Up [3].sprite = Sprite_ButtonUp [0];
					}
					else
					{
						Button_Up [3].sprite = Sprite_ButtonUp [1];
					}
				}
			}

		}
	}

	//重置卡牌
	public void resetCard()
	{
		StateJiangli = 0;
		StateValue = 0;
		gob_1.SetActive (false);
		gob_2.SetActive (true);
		Jiangli = 0;
		for (int i = 0; i < 4; i++) {
			Button_Up [i].gameObject.SetActive (false);
			Image_Card [i].gameObject.SetActive (false);
			Image_Card [i].transform.parent.FindChild ("ImgCard").gameObject.SetActive (false);
		}
		// Looks up the panel by name on every reset, so a GameObject called "InsertCardPanel" with
		// InsertCardScence must exist.
		insertCardScene = GameObject.Find ("InsertCardPanel").GetComponent<InsertCardScence> ();
	}
	/// <summary>
	/// Collapses the row to height 63 after saving the current size. It should run before Change_B.
	/// </summary>
	public void Change_A()
	{
		RectTransform rect = GetComponent<RectTransform> ();
		vect_now = rect.sizeDelta;
		Vector2 vect =rect.sizeDelta;
		vect.y=63;
		rect.sizeDelta = vect;
	}
	public void Change_B()
	{
		RectTransform rect = GetComponent<RectTransform> ();
		Vector2 vect =rect.sizeDelta;
		// Restores only the height. The width stays as it currently is.
		vect.y=vect_now.y;
		rect.sizeDelta = vect;
	}
	/// <summary>
	/// 奖励按钮触发事件
	/// </summary>
	public void Onclick_jiangli()
	{
		// The reward type 1 to 3 and its amount come from the stat chosen in Init.
		insertCardScene.GetRewardcard (iid,StateJiangli,StateValue);
		SoundManager.GetInstance().PlayerChaKa();
	}
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// 第1个卡牌点击事件
	/// </summary>
	public void Onclick_Card1()
	{
		// The position is stored before OnClick_Card because Card_Detail.Init reads vect_texiao.
		vect_texiao = (Vector2)Image_UpItem [0].transform.position;
		OnClick_Card (0);
	}

	/// <summary>
	/// 第2个卡牌点击事件
	/// </summary>
	public void Onclick_Card2()
	{
		vect_texiao = (Vector2)Image_UpItem [1].transform.position;
		OnClick_Card (1);
	}

	/// <summary>
	/// 第3个卡牌点击事件
	/// </summary>
	public void Onclick_Card3()
	{
		vect_texiao = (Vector2)Image_UpItem [2].transform.position;
		OnClick_Card (2);
	}

	/// <summary>
	/// 第4个卡牌点击事件
	/// </summary>
	public void Onclick_Card4()
	{
		vect_texiao = (Vector2)Image_UpItem [3].transform.position;
		OnClick_Card (3);
	}

	/// <summary>
	/// While the player is new, only slot index 3 at guide step GETARMYCARD, sub-step 2, gets
	/// through. Any slot gets through once the guide step is past GETARMYCARD. All other clicks
	/// return without opening the detail.
	/// </summary>
	private void OnClick_Card(int iIndex)
	{
		//1. 先判断是否是新手，根据是否是新手判断是否强制获得卡牌
		if(JudgeIsNewer())
		{
			//1.1 判断是否是本次强制引导指引
			if(iIndex == 3 && iGuideStep == ENowGuideStep.GETARMYCARD && iGuideStepSec == 2)
			{
				//1.2 允许进行点击
			}
			else
			{
				//1.3 不允许点击
				if(iGuideStep > ENowGuideStep.GETARMYCARD)
				{
					
				}
				else
				{
					
					return;
				}
			}
		}
		
		// Records the selected row and slot on the scene before the detail opens. Card_Detail
		// receives a one-based position (iIndex + 1) together with the slot's card id and state
		// code.
		insertCardScene.iChooseUpItemID = hangid;
		insertCardScene.iChooseItemIndex = iIndex;
		//1. Card_Detail对象所在的游戏对象显示
		insertCardScene.GetObj ().SetActive (true);
		//2. Card_Detail对象初始化
		insertCardScene.GetObj().GetComponent<Card_Detail> ().Init (carddid [iIndex], State [iIndex], iIndex + 1, hangid, insertCardScene,vect_texiao);
	}

}
