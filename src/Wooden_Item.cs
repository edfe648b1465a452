/*
 * Fills one item tile from a dictionary and toggles its explanation panel. Init chooses the frame
 * and icon images by item type and quality. A click on the tile's Button opens Canvas_explain and
 * disables the button and its sound. Update hides the panel and re-enables both on the next touch,
 * or key press when blnPhone is false; Awake sets it true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using LitJson;
using UnityEngine.Video;

public class Wooden_Item : MonoBehaviour 
{
    public Image image_Equip;
    public Image image_UpItem;
    public Image image_Debris;
    public Image image_Tool;
    public Image Item_Equip;
    public Image Item_UpItem;
    public Image Item_Debris;
    public Image Item_Tool;
    public Text text_Number;
    public Text text_Name1;
    public Text text_Name2;
    public Text text_Type;
    public Text text_Introduce;
    public Sprite[] sprite_Equip;
    public Sprite[] sprite_UpItem;
    public Sprite[] sprite_Tool;
    public Sprite sprite_Debris;
    Sprite image_sprite;
    private bool blnPhone;

    Button button_Item;
    bool ISAnyKey = false;
    // Use this for initialization
    void Awake()
    {
        blnPhone = true;
    }
	void Start () 
	{
        
        // Needs a Button and a BtnSoundEff on the same object.
        button_Item = GetComponent<Button>();
        button_Item.onClick.AddListener(OnClick_Item);
    }
    /// <summary>
    /// Reads name, introduce, attribute, number, ishave, type, quality, sprite and, for type 4, id.
    /// Values are unboxed directly, so a missing key or a value of another type throws.
    /// </summary>
    public void Init(Dictionary<string, object> dictionary)
    {
        text_Name1.text = text_Name2.text = (string)dictionary["name"];
        text_Introduce.text = (string)dictionary["introduce"];
        text_Type.text = (string)dictionary["attribute"];
        text_Number.text = ((int)dictionary["number"]).ToString();
        // ImgGreen is only switched on here, never off.
        if ((bool)dictionary["ishave"])
            transform.FindChild("ImgGreen").gameObject.SetActive(true);
        if ((int)dictionary["type"] == 1)
        {
            image_UpItem.transform.parent.gameObject.SetActive(false);
            Item_Equip.gameObject.SetActive(true);
            image_Tool.gameObject.SetActive(false);
            image_Debris.gameObject.SetActive(false);
            // Quality 1 to 6 selects sprite_Equip[quality - 1]; any other quality leaves the frame
            // sprite as it was.
            switch ((int)dictionary["quality"])
            {
                case 1:
                    image_Equip.sprite = sprite_Equip[0];
                    break;
                case 2:
                    image_Equip.sprite = sprite_Equip[1];
                    break;
                case 3:
                    image_Equip.sprite = sprite_Equip[2];
                    break;
                case 4:
                    image_Equip.sprite = sprite_Equip[3];
                    break;
                case 5:
                    image_Equip.sprite = sprite_Equip[4];
                    break;
                case 6:
                    image_Equip.sprite = sprite_Equip[5];
                    break;
            }
            Item_Equip.sprite = (Sprite)dictionary["sprite"];
        }
        else if ((int)dictionary["type"] == 2)
        {
            Item_Equip.gameObject.SetActive(false);
            image_UpItem.transform.parent.gameObject.SetActive(true);
            image_Tool.gameObject.SetActive(false);
            image_Debris.gameObject.SetActive(false);
            // Same quality mapping into sprite_UpItem; here the image's parent is shown rather
            // than the image itself.
            switch ((int)dictionary["quality"])
            {
                case 1:
                    image_UpItem.sprite = sprite_UpItem[0];
                    break;
                case 2:
                    image_UpItem.sprite = sprite_UpItem[1];
                    break;
                case 3:
                    image_UpItem.sprite = sprite_UpItem[2];
                    break;
                case 4:
                    image_UpItem.sprite = sprite_UpItem[3];
                    break;
                case 5:
                    image_UpItem.sprite = sprite_UpItem[4];
                    break;
                case 6:
                    image_UpItem.sprite = sprite_UpItem[5];
                    break;
            }
            Item_UpItem.sprite = (Sprite)dictionary["sprite"];
        }
        else if ((int)dictionary["type"] == 3 || (int)dictionary["type"]==5||(int)dictionary["type"]==6)
        {
            Item_Equip.gameObject.SetActive(false);
            image_UpItem.transform.parent.gameObject.SetActive(false);
            image_Tool.gameObject.SetActive(true);
            image_Debris.gameObject.SetActive(false);
            Item_Tool.gameObject.SetActive(true);
            UIManager.GetInstance().SetImageByPathName(Item_Tool, "ChangKu", "res_0"+((int)dictionary["quality"]));
            image_Tool.sprite = (Sprite)dictionary["sprite"];
        }
        else if ((int)dictionary["type"] == 4)
        {
            Item_Equip.gameObject.SetActive(false);
            image_UpItem.transform.parent.gameObject.SetActive(false);
            image_Tool.gameObject.SetActive(false);
            image_Debris.gameObject.SetActive(true);
            Transform tfBg = image_Debris.transform.FindChild("Image");
			UnitModelClass mUnitModelClass = DataModelController.GetInstance ().GetUnitModelClassByModelID ((int)dictionary ["id"]);
			// The item sprite is applied only when not null, and the background only when the
			// model ID resolves. SubType 0, 1 and 3 map to debris_01, debris_03 and debris_02; any
			// other SubType passes an empty name.
			if ((Sprite)dictionary ["sprite"]!=null) {
				Item_Debris.sprite = (Sprite)dictionary ["sprite"];
			}
			if (mUnitModelClass != null) {
				string debrisName = string.Empty;
				if (mUnitModelClass.SubType ==0) {
					debrisName = "debris_01";
				} else if (mUnitModelClass.SubType ==1) {
					debrisName = "debris_03";
				} else if (mUnitModelClass.SubType ==3) {
					debrisName = "debris_02";
				}
				UIManager.GetInstance ().SetImage (tfBg.GetComponent<Image> (), ImgPathName.ChangKu, debrisName);
			}
        }
    }
    /// <summary>
    /// Button clicks fire on release, after that touch's Began phase, so the next touch closes the
    /// panel. Every tile reacts to any touch, so any open panel closes.
    /// </summary>
    void Update()
    {  
        if(!blnPhone)
        {
            if (Input.anyKeyDown)
            {
                if (!button_Item.enabled)
                {
                    transform.FindChild("Canvas_explain").gameObject.SetActive(false);
                    button_Item.enabled = true;
                    gameObject.GetComponent<BtnSoundEff>().enabled = true;
                }
            }
        }
        else
        {
            if(Input.touchCount>0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (!button_Item.enabled)
                    {
                        transform.FindChild("Canvas_explain").gameObject.SetActive(false);
                        button_Item.enabled = true;
                        gameObject.GetComponent<BtnSoundEff>().enabled = true;
                    }
                }
             }
        }
            
    }
    /// <summary>
    /// Opens only if hidden; disabling the Button stops further clicks from reaching here until
    /// Update re-enables it.
    /// </summary>
    void OnClick_Item()
    {
        
        if (!transform.FindChild("Canvas_explain").gameObject.activeSelf)
        {
            transform.FindChild("Canvas_explain").gameObject.SetActive(true);
            gameObject.GetComponent<BtnSoundEff>().enabled = false;
            button_Item.enabled = false;
        }

        
    }

}
