/*
 * Fills in an info title for a unit instance or a unit model, with its name, level or subtype,
 * type name and an intro taken from a model looked up by type, then plays the enter tween.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class UnitInfoTitle : BaseTitle {
    public Text textName;
    public Text textLvl;
    public Text textType;
    public Text textInfo;

    public void Show(UnitClass uClass)
    {
        if (uClass != null)
        {
            textName.text = uClass.Name;
            textLvl.text = uClass.UnitLvl + "级";
            textType.text = Contans.arrUnitTypeName[uClass.UnitType];
            // The intro comes from the model whose ID is the unit type plus 499, for example type
            // 2 reads model 500.
            textInfo.text = "说明：" + DataModelController.GetInstance()
                .GetUnitModelClassByModelID(uClass.ModelClass.Type + 499).Intro;
        }
        // The tween plays even when uClass is null, showing the texts left from before.
        BeginEnterTween();
    }

    public void Show(UnitModelClass uClass)
    {
        if (uClass != null)
        {
            textName.text = uClass.Name;
            // The label beside textLvl is found by child name and changed to a type label, because
            // this overload shows a subtype in place of a level.
            transform.FindChild("TextLvl").GetComponent<Text>().text = "类型:";
            textLvl.text = Contans.arrUnitSubTypeName[uClass.SubType];
            textType.text = Contans.arrUnitTypeName[uClass.Type];
            // Type 6 uses a fixed healer description instead of looking up model 505.
            if (uClass.Type == 6)
            {
                textInfo.text = "说明：善于治疗队友";
            }
            else
            {
                textInfo.text = "说明：" + DataModelController.GetInstance()
                    .GetUnitModelClassByModelID(uClass.Type + 499).Intro;
            }
        }
        BeginEnterTween();
    }

    public override void Hide()
    {
        base.Hide();
    }
}
