/*
 * Builds the season ranking panel and keeps its end-of-season countdown running. Ergodic receives
 * the parsed rows, the player's trophy count and rank from the rank scene, and picks the player's
 * tier. It lays out the top three rows in this panel and the rest under rectCount, sizing both to
 * their rows. It also sets the countdown, which Update refreshes each second until zero; then it
 * requests club info and tells the rank scene to show its end state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonDisplay : Base
{
    public Text countDown;
    public Image qualifying;
    public Text trophy;
    public Text Name;
    public Text Me_trophy;
    /// <summary>
    /// Seconds left in the season. Update does nothing while it is zero or less, so nothing ticks
    /// before Ergodic sets it.
    /// </summary>
    private int Int_CountDown;

    public Sprite[] sprite_qualify;
    public RectTransform rectCount;
    public GameObject image_Season;
    public GameObject Content;
    public GameObject goKing;
    public GameObject goDiamond;
    [HideInInspector]
    public RectTransform rect;
    [HideInInspector]
    public RectTransform contentRect;

    float timer = 0.0f;
    void Update()
    {
        // Recomputes the remaining time from the server clock rather than counting down locally.
        // Once it reaches zero this condition stops further ticks, so the end handling runs only
        // once.
        if (Time.time - timer >= 1 && Int_CountDown > 0)
        {
            timer = Time.time;
            Int_CountDown = AppDelegate.clubClassMy.RankTimeEnd - GameUtils.GetNowServerTime();
            countDown.text = ShowTime(Int_CountDown);
            if (Int_CountDown <= 0)
            {
                NetManager.GetClubInfo();
                GameObject.Find("RankScene").GetComponent<RankScene>().ShowEnd();
            }
        }
    }
    /// <summary>
    /// Parts that are zero are left out. Example: 90061 gives 1 day, 1 hour, 1 minute and 1 second,
    /// and 3600 gives only the hour part; 0 gives an empty string.
    /// </summary>
    private string ShowTime(int time)
    {
        int day = time / (3600 * 24);
        int hour = time % (3600 * 24) / 3600;
        int minute = time % 3600 / 60;
        int second = time % 60;
        string strTime = string.Empty;

        if (day > 0)
        {
            strTime += day + "天";
        }

        if (hour > 0)
        {
            strTime += hour + "时";
        }

        if (minute > 0)
        {
            strTime += minute + "分";
        }

        if (second > 0)
        {
            strTime += second + "秒";
        }
        return strTime;
    }

    public void Ergodic(Season[] Seasons, int iTrophy, int iRank)
    {
        // The block holding the player's own row, three levels above the trophy text.
        GameObject gobcontain = Me_trophy.transform.parent.parent.parent.gameObject;
        int qualify = -1;
        // Tier from trophy count: 0 or less is 0, 1–30 is 1, 31–80 is 2, 81–150 is 3 and 151–160
        // is 4. Above 160 it stays -1 and later becomes 5.
        if (iTrophy <= 0)
        {
            qualify = 0;
        }
        else if (iTrophy <= 30)
        {
            qualify = 1;
        }
        else if (iTrophy <= 80)
        {
            qualify = 2;
        }
        else if (iTrophy <= 150)
        {
            qualify = 3;
        }
        else if (iTrophy <= 160)
        {
            qualify = 4;
        }

        Int_CountDown = AppDelegate.clubClassMy.RankTimeEnd - GameUtils.GetNowServerTime();
        if (!string.IsNullOrEmpty(AppDelegate.clubClassMy.ClubName))
        {
            Name.text = AppDelegate.clubClassMy.ClubName;
        }
        else
        {
            Name.text = AppDelegate.clubClassMy.ClubID.ToString();
        }
        rect = GetComponent<RectTransform>();

        this.trophy.text = iTrophy.ToString();
        Me_trophy.text = iTrophy.ToString();
        Vector2 sizeNum = new Vector2(0f, 0f);
        Vector2 sizeNum1 = new Vector2(0f, 0f);
        rect.sizeDelta = new Vector2(0f, 0f);


        if (Seasons.Length == 0)
        {
            goKing.SetActive(true);
            goDiamond.SetActive(true);
        }
        for (int i = 0; i < Seasons.Length; i++)
        {
            // If the player's club is in the list, its tier is replaced: 6 within the first three
            // rows and 7 below them.
            if (AppDelegate.clubClassMy.ClubID == Seasons[i].ID)
            {
                if (i < 3)
                {
                    qualify = 6;
                }
                else
                {
                    qualify = 7;
                }
            }
            // The first three rows go into this panel and the rest go under rectCount, each group
            // with its own summed height.
            if (i < 3)
            {
                image_Season = Instantiate(image_Season, transform);
                image_Season.transform.localScale = Vector3.one;
                SeasonUnit display = image_Season.GetComponent<SeasonUnit>();
                Season item = Seasons[i];
                display.Init(item);
                sizeNum.y += image_Season.GetComponent<RectTransform>().sizeDelta.y;
            }
            else
            {
                image_Season = Instantiate(image_Season, rectCount);
                SeasonUnit display = image_Season.GetComponent<SeasonUnit>();
                Season item = Seasons[i];
                display.Init(item);
                sizeNum1.y += image_Season.GetComponent<RectTransform>().sizeDelta.y;
            }
        }
        if (qualify == -1)
        {
            qualify = 5;
        }
        if (qualify == 0)
        {
            qualifying.transform.parent.FindChild("Text").GetComponent<Text>().text = "请在逐鹿群雄中赢得一场比赛来开启赛季";
            qualifying.transform.parent.FindChild("Text").GetComponent<Text>().color = new Color(1f, 0, 0, 1);
            qualifying.gameObject.SetActive(false);
            gobcontain.SetActive(false);
        }

        // Matching badges are moved to the end of their siblings in turn, so the last one moved
        // ends up last. Example: tier 3 moves Silver and then Brass, leaving Brass last.
        if (qualify == 5)
        {
            gobcontain.transform.parent.FindChild("Platinum").SetAsLastSibling();
        }
        if (qualify >= 4)
        {
            gobcontain.transform.parent.FindChild("God").SetAsLastSibling();
        }
        if (qualify >= 3)
        {
            gobcontain.transform.parent.FindChild("Silver").SetAsLastSibling();
        }
        if (qualify >= 2)
        {
            gobcontain.transform.parent.FindChild("Brass").SetAsLastSibling();
        }
        if (qualify > 5)
        {
            gobcontain.SetActive(false);
        }
        // Tier 7 uses the tier 5 sprite. Tier 6 uses the sixth sprite, so sprite_qualify needs six
        // entries to cover it.
        if (qualify == 7)
        {
            qualify = 5;
        }
        // Tier 0 has no sprite, which is why its image was hidden above.
        if (qualify > 0)
        {
            qualifying.sprite = sprite_qualify[qualify - 1];
        }
        // Both groups keep this panel's width and take their summed row heights.
        sizeNum.x = rect.sizeDelta.x;
        sizeNum1.x = rect.sizeDelta.x;
        rectCount.sizeDelta = sizeNum1;
        rect.sizeDelta = sizeNum;
        ContentHeight();
    }

    /// <summary>
    /// Sums only the active children of Content, so hidden blocks take no room. It reads children's
    /// current sizes, so it must run after this panel's own height is set.
    /// </summary>
    public void ContentHeight()
    {
        if (Content != null)
        {
            contentRect = Content.GetComponent<RectTransform>();
            Vector2 size = new Vector2(0f, 0f);
            foreach (Transform item in Content.transform)
            {
                if (item.gameObject.activeSelf)
                {
                    size.y += item.GetComponent<RectTransform>().sizeDelta.y;
                }

            }
            size.x = Content.GetComponent<RectTransform>().sizeDelta.x;
            contentRect.sizeDelta = size;
        }
    }
}
