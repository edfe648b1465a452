/*
 * Shows the reward panel for one rank tier. ShowReward opens the panel, hides the three reward
 * slots, then fills and shows the slots for the given tier number.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankDanInfo : MonoBehaviour
{
	public Text txtDan;

	public GameObject objReward1;
	public GameObject objReward2;
	public GameObject objReward3;

	public void ShowReward(int iType)
	{
		// Activates the panel two levels above the title text.
		txtDan.transform.parent.parent.gameObject.SetActive(true);
		// Any iType outside 1 to 6 leaves every slot hidden and the title unchanged.
		objReward1.SetActive(false);
		objReward2.SetActive(false);
		objReward3.SetActive(false);
		// Tiers 1 to 3 (King, Diamond, Platinum) show yuanbao in slot 2 and hero fragments in slot
		// 3; slot 1 stays hidden.
		if(iType==1)
		{
			txtDan.text = "王者段位的奖励";

			objReward2.SetActive(true);
			objReward2.transform.FindChild("Text").GetComponent<Text>().text = "元宝：1000";
			objReward3.SetActive(true);
			objReward3.transform.FindChild("Text").GetComponent<Text>().text = "随机20张英雄碎片";
		}
		if(iType==2)
		{
			txtDan.text = "钻石段位的奖励";

			objReward2.SetActive(true);
			objReward2.transform.FindChild("Text").GetComponent<Text>().text = "元宝：500";
			objReward3.SetActive(true);
			objReward3.transform.FindChild("Text").GetComponent<Text>().text = "随机5~10张英雄碎片";
		}
		if(iType==3)
		{
			txtDan.text = "白金段位的奖励";

			objReward2.SetActive(true);
			objReward2.transform.FindChild("Text").GetComponent<Text>().text = "元宝：100";
			objReward3.SetActive(true);
			objReward3.transform.FindChild("Text").GetComponent<Text>().text = "随机4~8张英雄碎片";
		}
		// Gold is the only tier that shows all three slots, with coins in slot 1.
		if(iType==4)
		{
			txtDan.text = "黄金段位的奖励";

			objReward1.SetActive(true);
			objReward2.SetActive(true);
			objReward2.transform.FindChild("Text").GetComponent<Text>().text = "元宝：60";
			objReward1.transform.FindChild("Text").GetComponent<Text>().text = "金币：1000";
			objReward3.SetActive(true);
			objReward3.transform.FindChild("Text").GetComponent<Text>().text = "随机3~5张英雄碎片";
		}
		if(iType==5)
		{
			txtDan.text = "白银段位的奖励";

			objReward1.SetActive(true);
			// For Silver and Bronze the yuanbao text is still written but slot 2 stays hidden, so
			// only coins and fragments appear.
			objReward2.SetActive(false);
			objReward2.transform.FindChild("Text").GetComponent<Text>().text = "元宝：40";
			objReward1.transform.FindChild("Text").GetComponent<Text>().text = "金币：800";
			objReward3.SetActive(true);
			objReward3.transform.FindChild("Text").GetComponent<Text>().text = "随机2~4张英雄碎片";
		}
		if(iType==6)
		{
			txtDan.text = "青铜段位的奖励";

			objReward1.SetActive(true);
			objReward2.SetActive(false);
			objReward2.transform.FindChild("Text").GetComponent<Text>().text = "元宝：20";
			objReward1.transform.FindChild("Text").GetComponent<Text>().text = "金币：500";
			objReward3.SetActive(true);
			objReward3.transform.FindChild("Text").GetComponent<Text>().text = "随机1~3张英雄碎片";
		}

	}

}
