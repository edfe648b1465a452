/*
 * Builds the skeleton ranking panel. Ergodic adds one row per record under this panel, sizes the
 * panel to the summed row heights, and shows the given name and three per-player values.
 * ContentHeight then resizes Content to fit its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkeletonDisplay : Base
{
    public Text Name;                       //我
    public Text Me_trophy1;                 //金骷髅头环我的等级
    public Text Me_trophy2;                 //银骷髅头环我的等级
    public Text Me_trophy3;                 //铜骷髅头环我的等级

    public GameObject image_Season;
    public GameObject Content;
    [HideInInspector]
    public RectTransform rect;
    [HideInInspector]
    public RectTransform contentRect;

    public void Ergodic(Skeleton[] Skeletons, string Name, int skeletom1_Me, int skeletom2_Me, int skeletom3_Me)
    {
        rect = GetComponent<RectTransform>();

        Vector2 size = new Vector2(0f, 0f);
        for (int i = 0; i < Skeletons.Length; i++)
        {
            image_Season = Instantiate(image_Season, transform);
            image_Season.transform.localScale = Vector3.one;
            SkeletonUnit display = image_Season.GetComponent<SkeletonUnit>();
            Skeleton item = Skeletons[i];
            display.Init(item);
            size.y += image_Season.GetComponent<RectTransform>().sizeDelta.y;
        }
        // The width stays as laid out and only the height is replaced by the sum, so an empty
        // array leaves the panel zero high.
        size.x = rect.sizeDelta.x;
        rect.sizeDelta = size;
        this.Name.text = Name;
        Me_trophy1.text = skeletom1_Me.ToString();
        Me_trophy2.text = skeletom2_Me.ToString();
        Me_trophy3.text = skeletom3_Me.ToString();
        ContentHeight();
    }

    /// <summary>
    /// Unlike the season panel, this total counts inactive children too.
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
