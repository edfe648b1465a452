/*
 * Builds the trophy ranking panel. Ergodic shows the player's club name and trophy count, adds one
 * row per record, and sizes the panel to the rows' summed height. ContentHeight then resizes
 * Content to fit all its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrophyDisplay : Base
{
    public Text Name;                       //我
    public Text Me_trophy;                  //我的奖杯数
    public GameObject image_Season;
    public GameObject Content;

    [HideInInspector]
    public RectTransform rect;
    [HideInInspector]
    public RectTransform contentRect;


    public void Ergodic(Trophy[] Trophys, int trophy_Me)
    {
        Vector2 size = new Vector2(0f, 0f);
        rect = GetComponent<RectTransform>();
        if (!string.IsNullOrEmpty(AppDelegate.clubClassMy.ClubName))
        {
            Name.text = AppDelegate.clubClassMy.ClubName;
        }
        else
        {
            Name.text = AppDelegate.clubClassMy.ClubID.ToString();
        }
        // A count of 0 or less, including the -1 passed before any season reply, is shown as 0.
        if (trophy_Me <= 0)
        {
            Me_trophy.text = "0";
        }
        else
        {
            Me_trophy.text = trophy_Me.ToString();
        }

        for (int i = 0; i < Trophys.Length; i++)
        {
            image_Season = Instantiate(image_Season, transform);
            image_Season.transform.localScale = Vector3.one;
            TrophyUnit display = image_Season.GetComponent<TrophyUnit>();
            Trophy item = Trophys[i];
            // If the player's club appears in the list, that row's count replaces the value set
            // above.
            if (AppDelegate.clubClassMy.ClubID == item.ID)
            {
                Me_trophy.text = item.Number.ToString();
            }
            display.Init(item);
            size.y += image_Season.GetComponent<RectTransform>().sizeDelta.y;
        }
        // Width is kept and height becomes the row sum, so an empty list gives zero height.
        size.x = rect.sizeDelta.x;
        rect.sizeDelta = size;

        ContentHeight();

    }

    /// <summary>
    /// Counts every child of Content, active or not.
    /// </summary>
    public void ContentHeight()
    {
        if (Content != null)
        {
            contentRect = Content.GetComponent<RectTransform>();
            Vector2 size = new Vector2(0f, 0f);
            foreach (Transform item in Content.transform)
            {
                size.y += item.GetComponent<RectTransform>().sizeDelta.y;

            }
            size.x = Content.GetComponent<RectTransform>().sizeDelta.x;
            contentRect.sizeDelta = size;
        }
    }
}
