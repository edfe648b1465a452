/*
 * Builds the strength ranking panel. Ergodic shows the player's club name and current strength,
 * adds one row per record, and sizes the panel to the rows' summed height. ContentHeight then
 * resizes Content to fit all its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrengthDisplay : Base
{
    public Text Name;                       //我
    public Text Me_trophy;                  //我的奖杯数
    public GameObject image_Season;
    public GameObject Content;

    [HideInInspector]
    public RectTransform rect;
    [HideInInspector]
    public RectTransform contentRect;

    public void Ergodic(Strength[] strengths)
    {
        rect = GetComponent<RectTransform>();


        rect = GetComponent<RectTransform>();

        Vector2 size = new Vector2(0f, 0f);
        // The player's own block is made visible here because it may have been hidden elsewhere.
        Name.transform.parent.parent.gameObject.SetActive(true);
        // Falls back to the numeric club ID when the club has no name.
        if (!string.IsNullOrEmpty(AppDelegate.clubClassMy.ClubName))
        {
            Name.text = AppDelegate.clubClassMy.ClubName;
        }
        else
        {
            Name.text = AppDelegate.clubClassMy.ClubID.ToString();
        }

       
        Me_trophy.text = AppDelegate.clubClassMy.AbilityNow.ToString();


        for (int i = 0; i < strengths.Length; i++)
        {
            // Each row is cloned from the unchanged template and filled by its StrengthUnit.
            GameObject gameObject = Instantiate(image_Season, transform) as GameObject;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            StrengthUnit display = gameObject.GetComponent<StrengthUnit>();

            Strength item1 = strengths[i];
            display.Init(item1);

            size.y += gameObject.GetComponent<RectTransform>().sizeDelta.y;
        }

        // Width is kept and height becomes the sum, so an empty array gives zero height.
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
