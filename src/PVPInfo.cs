/*
 * Fills a unit info panel from a Solddetail and plays its enter tween, taking each text from the
 * unit model looked up by iSoldModelID.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PVPInfo : BaseTitle
{
    public Text textName;
    public Text textLvl;
    public Text textType;
    public Text textInfo;

    public void Show(Solddetail solder)
    {
        textName.text = DataModelController.GetInstance().GetUnitModelClassByModelID(solder.iSoldModelID).Name;
        textLvl.text = solder.iGrade + "级";
        textType.text = Contans.arrUnitTypeName[DataModelController.GetInstance().GetUnitModelClassByModelID(solder.iSoldModelID).Type];
        // The description comes from a second model whose ID is the first model's Type plus 499.
        textInfo.text = "说明："+ DataModelController.GetInstance().GetUnitModelClassByModelID(DataModelController.GetInstance().GetUnitModelClassByModelID(solder.iSoldModelID).Type+499).Intro;
        BeginEnterTween();

    }

    public override void Hide()
    {
        base.Hide();
    }

}
