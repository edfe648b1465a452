/*
 * Shows a newly unlocked hero's details: type, range, movement, up to three bonus target types and
 * its skill icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class Perunlock : Base 
{
	public Text Text_Name;   
	public Text Text_type;
	public Image Img_perFace;
	public Transform tfJiaChengType;
	public Text Text_attackrange;     
	public Text Text_Movenum;     
	public Transform tfStart;
	public Text Text_Skill;
	public Transform tfSkillImage;
	public Text Text_tishi;
	public Button Button_Close;
	
	
	void Start()
	{
		Button_Close.onClick.AddListener (Onclick_Close);
	}
	void Update()
	{
		

	}
	
	public void Onclick_Close()
	{
		Destroy (gameObject);
	}
	
	
	/// <summary>
	/// The hero must be in dicMyBaseUnitList or the lookup throws.
	/// </summary>
	public void ShowPerUnlockPanel(int iModelid)
	{
		
		UnitClass unit = AppDelegate.dicMyBaseUnitList [iModelid];
		
		Text_Name.text = unit.ModelClass.Name;
		Text_type.text = Contans.arrUnitShortTypeName[unit.UnitType];
		Text_attackrange.text =  unit.AttackRange.ToString();
		Text_Movenum.text = unit.MovementPoints.ToString();
		
		global::UIManager.GetInstance().SetImage(Img_perFace, ImgPathName.UnitFace, "card_"+unit.ModelClass.IconID);
		
		// Three fixed slots; those past the ArrHurtToUnit length are hidden, e.g. two entries hide
		// slot 3.
		for (int i = 1; i <=3; i++) {
			if(unit.ArrHurtToUnit != null  && unit.ArrHurtToUnit.Length >= i)
			{
				tfJiaChengType.FindChild("UnitType"+i).gameObject.GetComponent<UnitType>().Show (unit.ArrHurtToUnit[i-1]);
				tfJiaChengType.FindChild("UnitType"+i).FindChild("TextType").GetComponent<Text>().text=  Contans.arrUnitShortTypeName[unit.ArrHurtToUnit[i-1]];
				tfJiaChengType.FindChild("UnitType"+i).gameObject.SetActive(true);
			}else{
				tfJiaChengType.FindChild("UnitType"+i).gameObject.SetActive(false);
			}
			
		}
		
		// Unlocked skills are lit and uncovered; the model's remaining skills are shown grayed.
		for (int i = 1; i <= unit.ModelClass.SkillNum; i++) {
			tfSkillImage.FindChild("Img_skill"+i).gameObject.SetActive(true);
			GameObject go = tfSkillImage.FindChild("Img_skill"+i).FindChild("Img_icon"+i).gameObject;
			SkillModelClass skillModelClass =DataModelController.GetInstance().GetSkillModelClassByModelID (unit.ModelClass.ArrSkill [i - 1].SkillID);
			string str =skillModelClass.Icon;
			if ( i <=unit.SkillNum) {
				tfSkillImage.FindChild("Img_skill"+i).FindChild("Image").gameObject.SetActive(false) ;
				UIManager.SetImage(go.transform.GetComponent<Image>(),ImgPathName.Skills, str); 
				
				global::UIManager.SetImgLight (go.transform.GetComponent<Image>());
				go.SetActive(true);
			}else if(i <= unit.ModelClass.SkillNum)
			{
				
				UIManager.SetImage(go.transform.GetComponent<Image>(),ImgPathName.Skills, str); 
				global::UIManager.SetImgGray(go.transform.GetComponent<Image>());
				go.SetActive(true);
				
			}else{
				tfSkillImage.FindChild("Img_skill"+i).gameObject.SetActive(false);
			}
		}
		
	}
	
}
