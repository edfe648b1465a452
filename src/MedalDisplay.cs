/*
 * Builds a medal ranking list. Ergodic clones one row per Medal under this object and fills each
 * row through MedalUnit.Init. The row whose ID matches the player's club is also copied into the
 * header texts. This object's height is then set to the summed row heights, and ContentHeight
 * resizes the outer Content the same way. A small Destroy component removes its own object a fixed
 * time after Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Destroy : MonoBehaviour
{

    public float lifetime = 2f;

    void Awake()
    {
        // The delay is read once here, so changing lifetime after Awake has no effect.
        Destroy(this.gameObject, lifetime);
    }
}

public class MedalDisplay : Base
{
    public Text Name;
    public Text Me_trophy1;
    public Text Me_trophy2;
    public Text Me_trophy3;
    public Text Me_trophy4;
    public Text Me_trophy5;
    public Text Me_trophy6;
    public GameObject image_Season;
    public GameObject Content;
    [HideInInspector]
    public RectTransform rect;
    [HideInInspector]
    public RectTransform contentRect;

    public void Ergodic(Medal[] Medals)
    {
        rect = GetComponent<RectTransform>();

        // Accumulates the list height; with an empty array it stays 0 and the width is kept.
        Vector2 vet = new Vector2(0, 0);

        if (!string.IsNullOrEmpty(this.AppDelegate.clubClassMy.ClubName))
        {
            Name.text = this.AppDelegate.clubClassMy.ClubName;
        }
        else
        {
            Name.text = this.AppDelegate.clubClassMy.ClubID.ToString();
        }

        for (int i = 0; i < Medals.Length; i++)
        {
            // The field is overwritten with the new row, so each clone is made from the row
            // created before it and the field ends on the last row.
            image_Season = Instantiate(image_Season, transform) as GameObject;
            image_Season.transform.localScale = Vector3.one;
            MedalUnit unit = image_Season.GetComponent<MedalUnit>();
            Medal medal = Medals[i];
            // The player's own entry replaces the club-name or ClubID fallback with the medal's
            // name.
            if (this.AppDelegate.clubClassMy.ClubID == medal.ID)
            {
                Name.text = medal.Name;
                Me_trophy1.text = medal.Number1.ToString();
                Me_trophy2.text = medal.Number2.ToString();
                Me_trophy3.text = medal.Number3.ToString();
                Me_trophy4.text = medal.Number4.ToString();
                Me_trophy5.text = medal.Number5.ToString();
                Me_trophy6.text = medal.Number6.ToString();
            }
            unit.Init(medal);
            // Example: three rows of height 80 give this object a height of 240.
            vet.y = vet.y + image_Season.GetComponent<RectTransform>().sizeDelta.y;
        }


        vet.x = rect.sizeDelta.x;
        rect.sizeDelta = vet;
        ContentHeight();
    }

    public void ContentHeight()
    {
        if (Content != null)
        {
            contentRect = Content.GetComponent<RectTransform>();
            Vector2 vet = new Vector2(0, 0);

            // Only direct children of Content are summed, each by its own sizeDelta height.
            foreach (Transform t in Content.transform)
            {
                vet.y += t.GetComponent<RectTransform>().sizeDelta.y;
            }

            vet.x = Content.GetComponent<RectTransform>().sizeDelta.x;
            contentRect.sizeDelta = vet;
        }
    }
}
