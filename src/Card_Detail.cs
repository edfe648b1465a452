using UnityEngine;
using UnityEngine.UI;

// The detail of one card slot of a training row (InsertCardScence.care_detail), opened by Card_UpItem.
// It shows the card and what it adds; when the slot can take a card from the bag (state 1) the insert
// button sends it through InsertCardScence.GetEquipCard (12002), paying the card's CostGold.
public class Card_Detail : Base
{
	public Text textName;
	public Text textIntro;
	public Text textAdd;
	public Text textCost;
	public Text textState;
	public Image imgIcon;
	public Button btnInsert;
	public Button btnClose;

	// The stat the card adds: 1 life per soldier, 2 hurt per soldier, 3 soldiers; iAddValue how much.
	[HideInInspector]
	public int Add;
	[HideInInspector]
	public int iAddValue;

	int iCardId;
	int iPos;
	int iHangId;
	InsertCardScence insertCardScene;
	Vector2 vectTexiao;
	UpItemModelClass upItem;
	string[] arrState = { "", "可镶嵌", "已镶嵌", "没有该锦囊", "等级不足" };

	void Start()
	{
		btnInsert.onClick.AddListener(Onclick_Insert);
		btnClose.onClick.AddListener(Onclick_Close);
	}

	// iState as Card_UpItem keeps it: 1 a card in the bag, 2 inserted, 3 none in the bag, 4 row locked.
	// iPos is the slot 1-4 and iHangId the row's ArmsCard id.
	public void Init(int iCardId, int iState, int iPos, int iHangId, InsertCardScence scene, Vector2 vect)
	{
		this.iCardId = iCardId;
		this.iPos = iPos;
		this.iHangId = iHangId;
		insertCardScene = scene;
		vectTexiao = vect;
		upItem = DataModelContro.GetUpItemModelData()[iCardId];

		Add = 0;
		iAddValue = 0;
		if (upItem.Addhp > 0) {
			Add = 1;
			iAddValue = upItem.Addhp;
			textAdd.text = "生命值+" + iAddValue;
		} else if (upItem.Adddamage > 0) {
			Add = 2;
			iAddValue = upItem.Adddamage;
			textAdd.text = "伤害值+" + iAddValue;
		} else if (upItem.Addnum > 0) {
			Add = 3;
			iAddValue = upItem.Addnum;
			textAdd.text = "士兵+" + iAddValue;
		} else {
			textAdd.text = string.Empty;
		}
		textName.text = upItem.Name;
		textIntro.text = upItem.Intro;
		textCost.text = upItem.CostGold.ToString();
		textState.text = arrState[iState];
		imgIcon.sprite = ResManager.LoadSprite("upitems_asset", upItem.Icon);
		btnInsert.gameObject.SetActive(iState == 1);
	}

	// The first bag stack of this card goes in; InsertCardScence takes Money off the coins when 12002 succeeds.
	public void Onclick_Insert()
	{
		int iBagId = 0;
		foreach (BagItemClass item in AppDelegate.dicMyUpItemList.Values) {
			if (item.ModelID == iCardId) {
				iBagId = item.ID;
				break;
			}
		}
		insertCardScene.Money = upItem.CostGold;
		insertCardScene.GetEquipCard((byte)iPos, (uint)iHangId, (uint)iBagId, vectTexiao);
		gameObject.SetActive(false);
	}

	public void Onclick_Close()
	{
		gameObject.SetActive(false);
	}
}
