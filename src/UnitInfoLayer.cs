using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

// A unit's information layer (bound to Lua by UnitInfoLayerWrap): name, level, stars, type and stats,
// in the army camp with the star-up bar, in battle, on the card-insert screen, or for a model not owned.
public class UnitInfoLayer : BaseLayer
{
    public Transform tfPanelInfo;
    public Transform tfParent;
    public Transform tfStarParent;
    public Image img_Type;
    public Text textName;
    public Text textLvl;
    public Text textNum;
    public Text textHurt;
    public Text textLife;
    public Text textAtt;
    public Text textAttAdd;
    public Text textPhysicalDef;
    public Text textMagicDef;
    public Text textCritRate;
    public Text textCritValue;
    public Text textAttRange;
    public Text textMoveDis;
    public UnitType uType;
    public GameObject gobPerBar;   // star-up progress: a Slider and its Text
    public Button Btn_PerUp;       // shown when the unit's tools pay the next star
    public int iToolNum;

    UnitClass unitClass;
    Text textEffect;

    // The camp view: stats and the star-up progress toward the next star.
    public void ShowLayer(UnitClass uClass)
    {
        ShowLayerInfo(uClass);
        iToolNum = Convert.ToInt32(uClass.ToolNum);
        int iMax = uClass.StarNum < 5 ? uClass.ArrStarUpCost[uClass.StarNum + 1] : 0;
        ShowPerBar(iToolNum, iMax, uClass.StarNum == 5);
        Btn_PerUp.gameObject.SetActive(uClass.StarNum < 5 && iToolNum >= iMax);
        gameObject.SetActive(true);
    }

    // In battle the count is the soldiers left of the unit's full number.
    public void ShowLayerInMatch(UnitClass uClass)
    {
        ShowLayer_Card(uClass);
        textNum.text = uClass.SoldiersNowNum + "/" + uClass.SoldiersNum;
    }

    // The card-insert screen: life, hurt and soldiers are the stats the cards raise.
    public void ShowLayer_Card(UnitClass uClass)
    {
        ShowLayerInfo(uClass);
        gobPerBar.SetActive(false);
        Btn_PerUp.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void ShowEquipLayer(UnitClass uClass)
    {
        ShowLayer(uClass);
        showEquipInfo(uClass);
    }

    public void ShowLayerInfo(UnitClass uClass)
    {
        unitClass = uClass;
        textName.text = uClass.Name;
        textLvl.text = uClass.UnitLvl + "级";
        textNum.text = uClass.SoldiersNum.ToString();
        textHurt.text = uClass.HurtPerSoldier.ToString();
        textLife.text = uClass.LifePerSoldier.ToString();
        textAtt.text = uClass.AttackValue.ToString();
        textAttAdd.text = "+" + uClass.HurtAddValue;
        textPhysicalDef.text = uClass.PhysicalDefence.ToString();
        textMagicDef.text = uClass.MagicDefence.ToString();
        textCritRate.text = uClass.CritRate + "%";
        textCritValue.text = uClass.CritValue.ToString();
        textAttRange.text = uClass.AttackRange.ToString();
        textMoveDis.text = uClass.MovementPoints.ToString();
        uType.Show(uClass.UnitType);
        UIManager.SetImage(img_Type, ImgPathName.Match, "match_atttype" + uClass.ModelClass.AttType);
        ShowStars(uClass.StarNum);
    }

    // What the worn equipment adds, after each stat: attack, defences and crit.
    public void showEquipInfo(UnitClass uClass)
    {
        int iAtt = 0, iDef = 0, iMDef = 0, iCritRate = 0, iCritValue = 0;
        foreach (int iEquip in uClass.ArrEquip) {
            if (iEquip > 0) {
                BagItemClass equip = AppDelegate.dicMyEquipList[iEquip];
                iAtt += equip.Attack;
                iDef += equip.Defence;
                iMDef += equip.MagicDefence;
                iCritRate += equip.CritRate;
                iCritValue += equip.CritValue;
            }
        }
        textAtt.text = uClass.AttackValue + "(+" + iAtt + ")";
        textPhysicalDef.text = uClass.PhysicalDefence + "(+" + iDef + ")";
        textMagicDef.text = uClass.MagicDefence + "(+" + iMDef + ")";
        textCritRate.text = uClass.CritRate + "%(+" + iCritRate + "%)";
        textCritValue.text = uClass.CritValue + "(+" + iCritValue + ")";
    }

    // A model not yet owned: its base stats, no stars, and 0 of the tools that unlock it.
    public void ShowModelLayer(UnitModelClass uModel)
    {
        unitClass = null;
        textName.text = uModel.Name;
        textLvl.text = "1级";
        textNum.text = uModel.Num.ToString();
        textHurt.text = uModel.Hurt.ToString();
        textLife.text = uModel.Life.ToString();
        textAtt.text = uModel.AttValue.ToString();
        textAttAdd.text = "+" + uModel.AttAddValue;
        textPhysicalDef.text = uModel.PhysicalDef.ToString();
        textMagicDef.text = uModel.MagicDef.ToString();
        textCritRate.text = uModel.CritRate + "%";
        textCritValue.text = uModel.CritValue.ToString();
        textAttRange.text = uModel.AttRange.ToString();
        textMoveDis.text = uModel.MovePoint.ToString();
        uType.Show(uModel.Type);
        UIManager.SetImage(img_Type, ImgPathName.Match, "match_atttype" + uModel.AttType);
        ShowStars(0);
        int iMax = 0;
        foreach (string need in uModel.StarNeed.Split('|')) {
            string[] data = need.Split(',');
            if (Convert.ToInt32(data[0]) == 0) {
                iMax = Convert.ToInt32(data[1]);
            }
        }
        iToolNum = 0;
        ShowPerBar(0, iMax, false);
        Btn_PerUp.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void showStarEffect(GameObject goEffect, bool blnShow)
    {
        goEffect.SetActive(blnShow);
    }

    // 1 life, 2 hurt, 3 soldiers: the stat's text grows and bounces back, as after a card goes in.
    public void showTextEffect(int iType)
    {
        textEffect = iType == 1 ? textLife : iType == 2 ? textHurt : textNum;
        StartCoroutine(FontSize());
    }

    public IEnumerator FontSize()
    {
        textEffect.transform.DOScale(new Vector3(2, 2, 2), 1f);
        yield return StartCoroutine(FontSize2());
    }

    public IEnumerator FontSize2()
    {
        yield return new WaitForSeconds(1f);
        textEffect.transform.DOScale(Vector3.one, 1.5f).SetEase(Ease.OutBounce);
    }

    // The green arrow leads to what can improve the shown unit, as the detail screen decides.
    public void ImgGreen_Onclick()
    {
        GetComponentInParent<ArmyCampDetail>().ImgGreen_Onclick(unitClass);
    }

    void ShowStars(int iStar)
    {
        foreach (Transform star in tfStarParent) {
            star.gameObject.SetActive(false);
        }
        for (int i = 1; i <= iStar; i++) {
            tfStarParent.Find("ImgStar" + i).gameObject.SetActive(true);
        }
    }

    void ShowPerBar(int iNow, int iMax, bool blnTop)
    {
        gobPerBar.SetActive(true);
        Slider slider = gobPerBar.GetComponentInChildren<Slider>(true);
        slider.maxValue = iMax;
        slider.value = iNow;
        gobPerBar.GetComponentInChildren<Text>(true).text = blnTop ? "已达最大星级" : iNow + "/" + iMax;
    }
}
