using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skill panel of the selected unit: MyUnitSkillInfo for the player's unit, OtherUnitSkillInfo
/// for an enemy. On the player's own unit in its turn a skill button chooses the skill (a second
/// click drops it); a skill that cannot be used shows why and falls back to the plain move/attack.
/// </summary>
public class MatchSkillInfo : MonoBehaviour
{
    public Button[] arrBtnSkill;
    public Image[] arrImgSkill;
    public Text[] arrTextNum;
    public Text textName;

    private Unit unitShow;
    private bool blnMy;

    void Awake()
    {
        for (int i = 0; i < arrBtnSkill.Length; i++)
        {
            int iIndex = i;
            arrBtnSkill[i].onClick.AddListener(() => ChooseSkill(iIndex));
        }
    }

    public void ShowMy(Unit unit)
    {
        Show(unit, true);
        // Selecting a unit starts with no skill: its moves and plain attacks are shown.
        if (unit.cellGrid.MatchStatus == 1 && unit.PlayerNumber == unit.cellGrid.CurrentPlayerNumber)
        {
            unit.cellGrid.CellGridState.ShowMovePathRange(true);
        }
    }

    public void ShowOther(Unit unit)
    {
        Show(unit, false);
    }

    public void HidMy()
    {
        unitShow = null;
        gameObject.SetActive(false);
    }

    public void HidOther()
    {
        HidMy();
    }

    private void Show(Unit unit, bool blnMyUnit)
    {
        unitShow = unit;
        blnMy = blnMyUnit;
        gameObject.SetActive(true);
        textName.text = unit.unitClass.ModelClass.Name;
        for (int i = 0; i < arrBtnSkill.Length; i++)
        {
            SkillClass sc = i < unit.unitClass.SkillNum ? unit.unitClass.ListSkill[i] : null;
            arrBtnSkill[i].gameObject.SetActive(sc != null);
            if (sc == null)
            {
                continue;
            }
            UIManager.GetInstance().SetImage(arrImgSkill[i], ImgPathName.Skills, sc.ModelClass.Icon);
            arrTextNum[i].text = sc.ModelClass.Type == 1 ? "" + sc.PlayNum : "";
            arrBtnSkill[i].interactable = blnMy && sc.ModelClass.Type == 1 && sc.PlayNum > 0;
        }
    }

    private void ChooseSkill(int iIndex)
    {
        if (unitShow == null || !blnMy || unitShow.cellGrid.MatchStatus != 1 || unitShow.ActionPoints < 1 ||
            unitShow.PlayerNumber != unitShow.cellGrid.CurrentPlayerNumber)
        {
            return;
        }
        SkillClass sc = unitShow.unitClass.ListSkill[iIndex];
        CellGridState state = unitShow.cellGrid.CellGridState;
        if (unitShow.skillChoose == sc || sc.ModelClass.Type != 1 || sc.PlayNum < 1)
        {
            unitShow.skillChoose = null;
            state.ShowMovePathRange(true);
            return;
        }
        unitShow.skillChoose = sc;
        int iRet = state.JudgeChooseSkill();
        if (iRet != 0)
        {
            string strWhy = iRet == 2 ? "兵力不足" : (iRet == 3 ? "敌方单位不足" : "没有合理目标");
            UIManager.GetInstance().AddChild(transform, EUIType.Match_SkillNotTarget).GetComponent<MatchHurtPanel>().ShowSkillNotIn(strWhy);
            unitShow.skillChoose = null;
            state.ShowMovePathRange(true);
        }
    }
}
