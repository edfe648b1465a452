/*
 * Builds one market list entry from a dictionary of item fields. Init wires the buy button to
 * MarketScene.Instance.Open with the entry's commodity id. It then fills the name, count, sale
 * markers and price, and applies a fixed 75% discount display when "off" is 25. Finally it
 * branches on "mold" to set the frame sprite, quality colour and detail texts for equipment,
 * up-items, tools, debris or the mold-5 item. The frame and item sprites it sets are kept in
 * image_Fres and image_icon.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using LitJson;
using DG.Tweening;


public class Image_Market : Base
{

	private string Name;

	private int Number;

	private string Introduce;

	private string Type;

	private string Promote;

	private int BuyGold;

	private int BuyDiamond;

	/// <summary>
	/// Commodity id read from "byteCommodity" and passed to MarketScene.Instance.Open when the buy
	/// button is clicked.
	/// </summary>
	private int ByteCommodity;

	/// <summary>
	/// Six names indexed by "needtype" minus one, so mold-1 items need needtype 1 to 6.
	/// </summary>
	private string[] strTypeName = new string[]{ "步兵", "长矛兵", "骑兵", "弓箭手", "谋士", "神医" };


	/// <summary>
	/// Six colours indexed by "quality" minus one; molds 1 and 2 read this, so quality must be 1 to
	/// 6 there.
	/// </summary>
	Color[] arrQualityColor = new Color[] {
		new Color(180f/255, 180f/255, 180f/255, 255f/255),//白色
		new Color(96f/255, 255f/255, 0f/255, 255f/255)//绿色
		,new Color(0f/255, 144f/255, 255f/255, 255f/255)//蓝色
		,new Color(168f/255, 0f/255, 255f/255, 255f/255)//紫色
		,new Color(255f/255, 120f/255, 0f/255, 255f/255)//橙色
		,new Color(255f/255, 252f/255, 0f/255, 255f/255)//黄色
	};

	public GameObject reward;

	public Text text_Name;

	public Text text_Type;

	public Text text_Level;

	public GameObject gobPanel;

	public Text text_equip1;

	public Text text_equip2;

	public Text text_equip3;

	public Text text_equip4;

	public Text text_debrisinfo;

	public Image image_Equip;

	public Image image_UpItem;

	public Image image_UpItemgob;

	public Image image_Tool;

	public GameObject go_Debris;

	public Image Item_Equip;

	public Image Item_UpItem;

	public Image Item_Debris;

	public Image Item_Tool;

	public Image image_Back;

	public Text text_Money;

    public Text text_Count;//数量

	public Text text_Time;

	public GameObject gob_ZKline;

	public Text text_Button;

    /// <summary>
    /// Set to true only inside the off == 25 branch.
    /// </summary>
    private bool Special = false;

    /// <summary>
    /// Item sprite taken from the dictionary's "sprite" entry in every mold branch.
    /// </summary>
    Sprite image_icon;

	public Text text_Discount;
	/// <summary>
	/// Frame sprite recorded after each mold branch has set its frame image.
	/// </summary>
	Sprite image_Fres;

    int Int_category;

    public Button button_buy;

	void Start()
	{
	
	}
	/// <summary>
	/// Enables the Animator on the child "Text_Sold", which must exist under this object.
	/// </summary>
	public void SetScale()
	{
		transform.FindChild("Text_Sold").GetComponent<Animator>().enabled = true;
	}

	void OnClick_Market()
	{
		MarketScene.Instance.Open(ByteCommodity);
	}

	public void Init(Dictionary<string, object> dictionary)
	{
        // Each call adds another listener, so Init is meant to run once per entry; a second call
        // would make one click call Open twice.
        button_buy.onClick.AddListener(OnClick_Market);

        // These casts unbox, so each value must be stored as exactly int or string; a missing key
        // throws KeyNotFoundException.
        Int_category = (int)dictionary["mold"];
        Name = (string)dictionary["name"];
        text_Name.text = Name;
        Number = (int)dictionary["number"];
        Introduce = (string)dictionary["introduce"];
        ByteCommodity = (int)dictionary["byteCommodity"];
        Type = (string)dictionary["type"];
        BuyGold = (int)dictionary["gold"];
        BuyDiamond = (int)dictionary["diamond"];
        Promote = (string)dictionary["promote"];
        int count = (int)dictionary["count"];
        text_Count.text = count.ToString();
        int cansell = (int)dictionary["cansell"];
        // Only sellable entries use "isadd": 1 shows ImageGreen, 2 shows it with its own image
        // disabled and its child "Image" shown instead; other values show nothing.
        if (cansell == 1) {
            int isadd = (int)dictionary["isadd"];
            if (isadd == 1) {
                transform.FindChild("ImageGreen").gameObject.SetActive(true);
            }
            else if (isadd == 2) {
                transform.FindChild("ImageGreen").gameObject.SetActive(true);
                transform.FindChild("ImageGreen").GetComponent<Image>().enabled = false;
                transform.FindChild("ImageGreen").FindChild("Image").gameObject.SetActive(true);
            }
        }

        // Unlike the detail popup, icons are only switched on here, never off. If both prices are
        // 0, both icons appear and the gold text, "0", wins.
        if (BuyGold == 0) {
            text_Money.transform.parent.FindChild("ImgGoid").gameObject.SetActive(true);
            text_Money.text =BuyDiamond.ToString();
        }
        if (BuyDiamond == 0) {
            text_Money.transform.parent.FindChild("ImgCoin").gameObject.SetActive(true);
            text_Money.text = BuyGold.ToString();
        }
        int off = (int)dictionary["off"];
        // With BuyDiamond 30, text_Money shows "120" as the full price and text_Button shows "30".
        // Any other "off" value shows no discount.
        if (off == 25) {//这个激活UI中减少75%的UI且根据折扣显示的金钱也要和这里的金钱相关
            Special = true;
            reward.SetActive(true);
            text_Discount.text = (-75).ToString() + "%";
            gob_ZKline.SetActive(true);
            if (BuyGold == 0) {
                text_Money.text = (BuyDiamond * 4).ToString();
                text_Button.text = (BuyDiamond).ToString();
            }
            if (BuyDiamond == 0) {
                text_Money.text = (BuyGold * 4).ToString();
                text_Button.text = (BuyGold).ToString();
            }
        }

        if ((int)dictionary["mold"] == 1)
        {
            gobPanel.SetActive(true);
            image_Equip.gameObject.SetActive(true);
            text_Type.gameObject.SetActive(true);
            text_Level.gameObject.SetActive(true);

            text_Type.text = strTypeName[((int)dictionary["needtype"]) - 1];

            text_Name.color = arrQualityColor[(int)dictionary["quality"] - 1];
            // The frame name is built from quality, so quality 3 loads "Equip_03"; image_Fres is
            // read right after the call.
            UIManager.SetImageByPathName(image_Equip, "ChangKu", "Equip_0" + (int)dictionary["quality"]);
            this.image_Fres = image_Equip.sprite;
            this.image_icon = Item_Equip.GetComponent<Image>().sprite = (Sprite)dictionary["sprite"];
			// Both strings must contain a colon. A promote value of "0", as in "Attack:0", hides
			// the second row instead of showing it.
			text_equip1.text = Type.Split (':')[0];
			text_equip3.text = Type.Split (':')[1];
			if (Promote.Split (':') [1] == "0") {
				text_equip2.gameObject.SetActive (false);
				text_equip4.gameObject.SetActive (false);
			} else {
				text_equip2.text = Promote.Split (':') [0];
				text_equip4.text = Promote.Split (':') [1];
			}

        }
        else if ((int)dictionary["mold"] == 2)
        {
            gobPanel.SetActive(true);
            image_UpItemgob.gameObject.SetActive(true);
            text_Name.color = arrQualityColor[(int)dictionary["quality"] - 1];
            UIManager.SetImageByPathName(image_UpItem, "ChangKu", "up_0" + (int)dictionary["quality"]);
            this.image_Fres = image_UpItem.sprite;
            this.image_icon = Item_UpItem.GetComponent<Image>().sprite = (Sprite)dictionary["sprite"];
            text_equip1.text = Type;
            text_equip2.gameObject.SetActive(false);
            text_equip3.text = Promote;
            text_equip4.gameObject.SetActive(false);
        }
        else if ((int)dictionary["mold"] == 3||(int)dictionary["mold"]==8)
        {
            image_Tool.gameObject.SetActive(true);
			gobPanel.SetActive (true);
            UIManager.SetImageByPathName(image_Tool, "ChangKu", "res_0" +(int)dictionary["quality"]);
            this.image_Fres = image_Tool.sprite;
            image_Tool.GetComponent<Image>().enabled = true;
            this.image_icon = Item_Tool.GetComponent<Image>().sprite = (Sprite)dictionary["sprite"];

            text_equip1.text = Type;
			text_equip2.gameObject.SetActive (false);
			text_equip3.text = Promote;
			text_equip4.gameObject.SetActive (false);

            int wID = (int)dictionary["id"];
            ToolModelClass modelclass = DataModelContro.GetToolModelClassByModelID(wID);
            // Only category-6 tools fill text_Time, formatted from AddValue by
            // GameUtils.ShowStringTime; other tools leave it as it was.
            if (modelclass.Category == 6)
            {
                text_Time.text = GameUtils.ShowStringTime(modelclass.AddValue);
            }
        }
        else if ((int)dictionary["mold"] == 4)
        {
            int wID = (int)dictionary["id"];
            UnitModelClass unitModel = DataModelController.GetInstance().GetUnitModelClassByModelID(wID);
            Image Img_Top = go_Debris.transform.FindChild("Img_Top").GetComponent<Image>();
            Sprite Top_Image = Img_Top.sprite;
            // SubType 1, 3 and 0 load "debris_03", "debris_02" and "debris_01" onto Img_Top. Other
            // subtypes keep the prefab's Img_Top sprite.
            if (unitModel.SubType == 1)
            {
                UIManager.GetInstance().SetImageByPathName(Img_Top, "ChangKu", "debris_03");
                Top_Image = Resources.Load("Pictures/ArmyCamp/armycamp_pin3", typeof(Sprite)) as Sprite;         
            }
            else if (unitModel.SubType == 3)
            {
                UIManager.GetInstance().SetImageByPathName(Img_Top, "ChangKu", "debris_02");
                Top_Image = Resources.Load("Pictures/ArmyCamp/armycamp_pin2", typeof(Sprite)) as Sprite;         
            }
            else if (unitModel.SubType == 0)
            {
                Top_Image = Resources.Load("Pictures/ArmyCamp/armycamp_pin1", typeof(Sprite)) as Sprite;
                UIManager.GetInstance().SetImageByPathName(Img_Top, "ChangKu", "debris_01");
            }

            go_Debris.SetActive(true);
            gobPanel.SetActive(false);
            text_debrisinfo.gameObject.SetActive(true);
            // Read after the SubType branch, so it holds whichever Img_Top sprite that branch
            // left.
            this.image_Fres = go_Debris.transform.FindChild("Img_Top").GetComponent<Image>().sprite;
            this.image_icon = Item_Debris.GetComponent<Image>().sprite = (Sprite)dictionary["sprite"];
            text_debrisinfo.text = dictionary["introduce"].ToString();
        }
        else if ((int)dictionary["mold"] == 5)
        {
            // Mold 5 reuses the equip frame and item image but hides the detail panel, showing
            // only the introduction text. SetCoinImage is then given the item image, 1 and Number.
            image_Equip.gameObject.SetActive(true);
			gobPanel.SetActive (false);
			text_debrisinfo.gameObject.SetActive (true);

			this.image_icon = Item_Equip.transform.GetComponent<Image>().sprite =(Sprite)dictionary["sprite"];
            UIManager.SetCoinImage(Item_Equip.transform.GetComponent<Image>(), 1, Number);
            this.image_Fres = image_Equip.sprite;
            text_debrisinfo.text = dictionary["introduce"].ToString();
        }
           

	}
    // Update is called once per frame
  void Update()
	{
	}
}
