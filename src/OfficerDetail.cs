using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// One rank card of OfficerPanel: the rank's face and name; a click reports the card and its rank.
public class OfficerDetail : Base, IPointerClickHandler
{
    public Image Img_Face;
    public Text Text_Name;
    public event RaiseEventHandler CardClicked;

    private GameObject gobCard;
    private int iLevel;

    public void Set(GameObject obj, int iShowLevel)
    {
        gobCard = obj;
        iLevel = iShowLevel;
    }

    public void ShowOfficer(int iShowLevel, string strName)
    {
        this.UIManager.SetImageByPathName(Img_Face, "MainCity/GuanZhi", "Guanzhi_" + iShowLevel);
        Text_Name.text = strName;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (CardClicked != null)
            CardClicked(gobCard, iLevel);
    }
}
