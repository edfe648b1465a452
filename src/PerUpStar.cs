/*
 * Shows a hero's star-up result with old stats, gains, stars, skills and the equipment quality now
 * allowed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerUpStar : Base 
{
	public Text Text_Name;   
	public Text Text_type;
	public Image Img_perFace;  
	public Text Text1;
	public Text Text2;
	public Text Text3;
	public Text Text4;
	public Text Text_Add1;     
	public Text Text_Add2;     
	public Text Text_Add3;     
	public Text Text_Add4;    
	public Transform tfStart;
	public Text Text_Skill;
	public Transform tfSkillImage;
	public Text Text_tishi;
	public Button Button_Close;
	private string[] arrname = {"绿色","蓝色","紫色","橙色","金色"};
	/// <summary>
	/// Has one more entry than arrname; index 0 is grey, so StarNum indexes this array directly.
	/// </summary>
	private Color[] arrQualityColor = new Color[] { new Color(180f / 255f, 180f / 255f, 180f / 255f), 
		new Color(96f / 255f, 255f / 255f, 0f / 255f), new Color(0f / 255f, 144f / 255f, 255f / 255f), 
		new Color(168f / 255f, 0f / 255f, 255f / 255f), new Color(255f / 255f, 120f / 255f, 0f / 255f),new Color(255f / 255f, 252f / 255f, 0f / 255f) };
	void Start()
	{
		Button_Close.onClick.AddListener (Onclick_Close);
	}
	
	public void Onclick_Close()
	{
		Destroy (gameObject);
	}
	
	
	void Update()
	{
		

	}
	
	
	/// <summary>
	/// num1 to num4 are the stats before the upgrade, and each gain is the current value minus
	/// that, e.g. attack 120 with num1 100 shows "+20". The hero must be in dicMyBaseUnitList or
	/// the lookup throws. Star images up to StarNum are switched on but none are switched off.
	/// </summary>
	public void ShowPerUnlockPanel(int iModelid,int num1,int num2,int num3,int num4)
	{
		
		UnitClass unit = AppDelegate.dicMyBaseUnitList [iModelid];
		
		Text_Name.text = unit.ModelClass.Name;
		Text_type.text = Contans.arrUnitShortTypeName[unit.UnitType];
		
		Text_Add1.text = "+" + (unit.AttackValue - num1);
		Text_Add2.text = "+" + (unit.PhysicalDefence - num2);
		Text_Add3.text = "+" + (unit.MagicDefence - num3);
		Text_Add4.text = "+" + (unit.SoldiersNum - num4);
		
		Text1.text = num1.ToString();
		Text2.text = num2.ToString();
		Text3.text = num3.ToString();
		Text4.text = num4.ToString();
		
		// Shows the skill unlocked at this star (list index StarNum-1) while the model has that
		// many skills.
		if (unit.StarNum <= unit.ModelClass.SkillNum ) {
			Text_Skill.text = unit.ModelClass.ArrSkill [unit.StarNum-1].Name;
		} else {
			Text_Skill.text = "已解锁全部技能";
		}
		Text_tishi.text = "当前可以穿戴" + arrname [unit.StarNum-1]+"装备";
		Text_tishi.color = arrQualityColor [unit.StarNum];
		global::UIManager.GetInstance().SetImage(Img_perFace, ImgPathName.UnitFace, "card_"+unit.ModelClass.IconID);
		
		for (int i = 1; i <= unit.StarNum; i++) {
			
			tfStart.FindChild("ImgStar"+i).gameObject.SetActive(true);
			
		}
		
		// Skills up to the unit's unlocked count are lit with their cover image hidden; the rest
		// of the model's skills are grayed.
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
