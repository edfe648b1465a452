/*
 * Fills a market item detail popup from plain values passed to Init. Init first makes exactly one
 * frame image visible through ChangeImage, based on the category number. It then assigns the frame
 * and item sprites, toggles the reward marker and writes the name, number and introduction. Type
 * and Promote arrive as "label:value" strings and are split across two texts each. The price is
 * shown with one of two sibling icons, chosen by which of the two currencies is zero, and
 * SetActive hides the whole popup again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;
using System;
using DG.Tweening;

public class MarketDetail : MonoBehaviour
{
    public Text Name;

    public Text Number;

    public Text Introduce;

    public Text Type;

    public Text Promote;

    public Text Type_child;

    public Text Promote_child;

    public Text BuyMoney;

    public Image image_Equip;

    public Image image_UpItem;

    public Image image_Tool;

    public Image image_Debris;

    public Image image_God;

    public Image Item_Equip;

    public Image Item_UpItem;

    public Image Item_Debris;

    public Image Item_Tool;

    /// <summary>
    /// Only assigned, from Init's last argument; no code in this class reads it back.
    /// </summary>
    private bool Special = false;

    public GameObject reward;

	void Start()
    {
		
	}

    /// <summary>
    /// Hides all five frames before showing one, so only the requested frame stays visible; an
    /// EImage value outside the switch leaves every frame hidden.
    /// </summary>
    private void ChangeImage(EImage image)
    {
        image_Equip.gameObject.SetActive(false);
        image_UpItem.gameObject.SetActive(false);
        image_Tool.gameObject.SetActive(false);
        image_Debris.gameObject.SetActive(false);
        image_God.gameObject.SetActive(false);
        switch (image)
        {
            case EImage.image_Equip:
                image_Equip.gameObject.SetActive(true);
                break;
            case EImage.image_UpItem:
                image_UpItem.gameObject.SetActive(true);
                break;
            case EImage.image_Tool:
                image_Tool.gameObject.SetActive(true);
                break;
            case EImage.image_Debris:
                image_Debris.gameObject.SetActive(true);
                break;
            case EImage.image_God:
                image_God.gameObject.SetActive(true);
                break;
        }
    }

    public void Init(int category, string Name, int Number, string Introduce, string Type, string Promote,
        int BuyGold, int BuyDiamond, Sprite sprite, bool Special, Sprite image_sprite)
    {
        // Category 1 maps to equip, 2 to up-item, 3 and 8 to tool, 4 to debris and 5 to god. Any
        // other number changes no frame or sprite, so the previous popup's frame stays shown. Case
        // 5 assigns no sprites at all.
        switch (category)
        {
            case 1:
                ChangeImage(EImage.image_Equip);
                image_Equip.GetComponent<Image>().sprite = image_sprite;
                Item_Equip.GetComponent<Image>().sprite = sprite;

                break;
            case 2:
                ChangeImage(EImage.image_UpItem);
                image_UpItem.GetComponent<Image>().sprite = image_sprite;
                Item_UpItem.GetComponent<Image>().sprite = sprite;
                break;
            case 3:
                ChangeImage(EImage.image_Tool);
                // Category 3 shows the item image over the tool frame, while category 8 hides it
                // and puts the item sprite on the frame alone.
                Item_Tool.gameObject.SetActive(true);
                image_Tool.GetComponent<Image>().sprite = sprite;
                Item_Tool.GetComponent<Image>().sprite = sprite;
                break;
            case 4:
                ChangeImage(EImage.image_Debris);
                image_Debris.GetComponent<Image>().sprite = image_sprite;
                Item_Debris.GetComponent<Image>().sprite = sprite;
                break;
            case 5:
                ChangeImage(EImage.image_God);
                break;
            case 8:
                ChangeImage(EImage.image_Tool);
                Item_Tool.gameObject.SetActive(false);
                image_Tool.GetComponent<Image>().sprite = sprite;
                break;
        }

        if (Special)
        {
            reward.SetActive(true);
        }
        else
        {
            reward.SetActive(false);
        }
           

        this.Name.text = Name;
        this.Number.text = Number.ToString();
        this.Introduce.text = Introduce;
        // A single space counts as empty, like null or "". Otherwise the string must contain a
        // colon: "Attack:120" puts "Attack" in Type and "120" in Type_child.
        if (string.IsNullOrEmpty(Type) || Type == " ")
        {
            this.Type.text = this.Type_child.text = string.Empty;
        }
        else
        {
            this.Type.text = Type.Split(':')[0];
            this.Type_child.text = Type.Split(':')[1];
        }
        if (string.IsNullOrEmpty(Promote) || Promote == " ")
        {
            this.Promote.text = this.Promote_child.text = string.Empty;
        }
        else
        {
            this.Promote.text = Promote.Split(':')[0];
            this.Promote_child.text = Promote.Split(':')[1];
        }
        // With gold 0 the diamond price is shown beside ImgGoid, and with diamond 0 the gold price
        // beside ImgCoin. If both are 0, this second block runs last and shows "0" with ImgCoin.
        // If neither is 0, text and icons keep their previous state.
        if (BuyGold == 0)
        {
            BuyMoney.transform.parent.FindChild("ImgCoin").gameObject.SetActive(false);
            BuyMoney.transform.parent.FindChild("ImgGoid").gameObject.SetActive(true);
            BuyMoney.text = BuyDiamond.ToString();
        }
        if (BuyDiamond == 0)
        {
            BuyMoney.transform.parent.FindChild("ImgCoin").gameObject.SetActive(true);
            BuyMoney.transform.parent.FindChild("ImgGoid").gameObject.SetActive(false);
            BuyMoney.text = BuyGold.ToString();
        }
        this.Special = Special;
    }
    /// <summary>
    /// 关闭UI
    /// </summary>
    public void SetActive()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
