/*
 * Fills one season ranking row with the given record's rank, name and count, and keeps the record.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonUnit : MonoBehaviour
{
    public Text text_Ranking;
    public Text text_Name;
    public Text text_Number;
    Season season;

    public void Init(Season season)
    {
        this.season = season;
        text_Ranking.text = season.qualify.ToString();
        text_Name.text = season.Name;
        text_Number.text = season.Number.ToString();
    }
}
