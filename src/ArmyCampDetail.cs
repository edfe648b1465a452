using UnityEngine;

// The general-display detail screen of the army camp (EUIType.ArmyCampDetail, named "ArmyDetailPanel"):
// the unit chosen in slot EEnumValue.EClick as a 3D person before its own camera, and the ways on from it
// (card insert, equipment upgrade, sub-frames, guide tips). Lua (ArmyCampScence) drives it through its wrap.
public class ArmyCampDetail : Base
{
    public Camera goCamara;
    public GameObject gameobj;          // the person model shown
    public GameObject objArmyAdd;       // the green arrow over the unit
    public GameObject[] arrPersonPre;   // person models by unit type, type 6 at 5 (as on the battle board)
    public Material[] arrMaterial;
    public Material[] arrMaterialNan;   // male skins by country
    public Material[] arrMaterialNv;    // female skins by country

    // Back at the front, from a panel above it or from the background: the model camera comes on again.
    public override void ApplicationIn(bool blnRefresh)
    {
        goCamara.gameObject.SetActive(true);
        if (blnRefresh)
        {
            refreshPerson();
        }
    }

    // Another panel covers the screen: the model camera would draw over it.
    public void ApplicationOut()
    {
        goCamara.gameObject.SetActive(false);
    }

    // A sub-frame of the screen from the camp prefabs, made once and then brought to the front.
    public void ShowFrame(string strName)
    {
        Transform tfFrame = transform.Find(strName);
        if (tfFrame == null)
        {
            tfFrame = UIManager.AddChild(EUIType.ArmyCamp, strName, transform).transform;
            tfFrame.name = strName;
        }
        tfFrame.gameObject.SetActive(true);
        tfFrame.SetAsLastSibling();
    }

    public void SetNewerGuide(GameObject goParent, int iPerson, string strText)
    {
        GameObject goGuide = UIManager.AddChild(goParent.transform, EUIType.NewerGuide_NewerGuide);
        goGuide.name = "NewerGuide_NewerGuide1";
        goGuide.GetComponent<NewerGuide>().SetPersonAndText(iPerson, strText);
    }

    // Back from the card-insert screen, whose cards may have raised the unit.
    public void CardToDetail()
    {
        transform.SetAsLastSibling();
        ApplicationIn(true);
    }

    // To the card-insert screen, which opens on the unit in slot EClick; this screen stays below it.
    public void DetailToCard()
    {
        ApplicationOut();
        Transform tfCard = transform.parent.Find("InsertCardPanel");
        if (tfCard == null)
        {
            GameObject goCard = UIManager.AddChild(EUIType.ArmyInsertCard, "InsertCardPanel", transform.parent);
            goCard.name = "InsertCardPanel";
        }
        else
        {
            tfCard.GetComponent<InsertCardScence>().DetailToCard();
        }
    }

    public void ShowEquipUp()
    {
        ApplicationOut();
        GameObject goEquip = UIManager.AddChild(EUIType.ArmyCamp, "EquipUpPanel", transform.parent);
        goEquip.name = "EquipUpPanel";
    }

    public GameObject showPersonModel(UnitClass unit, Transform tfParent)
    {
        byte bType = unit.ModelClass.Type == 6 ? (byte)5 : unit.ModelClass.Type;
        gameobj = Instantiate(arrPersonPre[bType], tfParent);
        gameobj.name = "Person_" + unit.ModelClass.Type;
        ChangeMaterial(unit);
        return gameobj;
    }

    // The skin of the shown person: gender above 10 takes the female set, tinted by the unit's country.
    public void ChangeMaterial(UnitClass unit)
    {
        Material[] arrSkin = unit.ModelClass.Gender > 10 ? arrMaterialNv : arrMaterialNan;
        gameobj.transform.Find("Person/Base").GetComponent<SkinnedMeshRenderer>().material = arrSkin[unit.ModelClass.Country - 1];
    }

    // The unit in slot EClick again, as it is now (after a star-up, cards or equipment).
    public void refreshPerson()
    {
        UnitClass unit = AppDelegate.dicMyBaseUnitList[AppDelegate.getInt(EEnumValue.EClick)];
        Transform tfParent = gameobj.transform.parent;
        Destroy(gameobj);
        showPersonModel(unit, tfParent);
        objArmyAdd.SetActive(AppDelegate.IfImageGreeAdd2(unit));
    }

    // The green arrow leads to the card-insert screen when a row can take a card, else to the equipment.
    public void ImgGreen_Onclick(UnitClass unit)
    {
        if (AppDelegate.IfImageGreeAdd2(unit))
        {
            DetailToCard();
        }
        else
        {
            ShowEquipUp();
        }
    }

    public void showStarEffect(GameObject goEffect, bool blnShow)
    {
        goEffect.SetActive(blnShow);
    }
}
