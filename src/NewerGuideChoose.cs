/*
 * Offers four starting heroes from tutorial data group 5. After confirmation it opens the tutorial
 * dialog and reports the choice as guide step 30.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class NewerGuideChoose : Base 
{
	public HeroCard[] arrHeroCard = new HeroCard[4];
	private UnitClass[] arrUnitClass;
	string military_Str;
	int iChoose = 0;
	/// <summary>
	/// Cards 0 to 3 use units keyed 1 to 4; a missing key throws.
	/// </summary>
	public void SetCard()
	{
		Dictionary<uint,UnitClass> dicUnit = DataModelContro.GetNewerGuideData()[5];
		arrUnitClass = new UnitClass[4];
		for (int i = 0; i < arrHeroCard.Length; i++) {
			arrUnitClass[i] = dicUnit[(uint)(i+1)];
		}
		for (int i = 0; i < arrHeroCard.Length; i++) {
			arrHeroCard[i].showCard(arrUnitClass[i]);
		}
	}



    public void ChooseCard(int iChoose)
		{
			this.iChoose = iChoose;
			     DialogManager.CreateSingleButtonDialog ("是否选择" + arrUnitClass [iChoose].Name + "作为初始武将？", null, Choose, "确定"); 
		}

		    private void Choose()
				  	{
					GameObject NewerGuide = UIManager.AddChild (GameObject.Find ("UICanvas").transform, EUIType.NewerGuide_NewerGuide);
					NewerGuide.name = "NewerGuide";
					// Maps the hero name to its portrait key; an unmatched name leaves
					// military_Str unchanged.
					switch (arrUnitClass [iChoose].Name) {
					case "曹操":
						military_Str = "CC1";
						break;
						
					case "刘备":
						military_Str = "LB1";
						break;
						
					case "孙坚":
						military_Str = "SJ1";
						break;
						
					case "袁绍":
						military_Str = "YS1";
						break;
						
					default:
						break;
					}
					NewerGuide.GetComponent<NewerGuide> ().SetPersonAndText (military_Str, arrUnitClass [iChoose].Name,"我等愿加入主公麾下，共同讨伐乱贼董卓！");
			   // Each click handler adds the next one, so the third click destroys the dialog and
			   // loads the world map.
			   NewerGuide.GetComponent<Button> ().onClick.AddListener (delegate() {
						NewerGuide.GetComponent<NewerGuide> ().SetMeText ("如此甚好！");
				NewerGuide.GetComponent<Button> ().onClick.AddListener (delegate() {
							NewerGuide.GetComponent<NewerGuide> ().SetMeText ("前方董卓麾下大将贾诩叫阵，速与我上前迎敌！");
					NewerGuide.GetComponent<Button> ().onClick.AddListener (delegate() {
								Destroy(NewerGuide);
								AppDelegate.LoadScene ("WorldMapScene", true);
							});
						});
			

				    
					});
					// Converts the 0-based card index to the 1-based value sent with the guide
					// step.
					iChoose++;
					iGuideStepSec = 0;
					NetManager.ChangeGuideStep(30,(byte)iChoose);
					Destroy (gameObject);
					
				 }
}
