using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One trophy row showing rank, name and trophy count as received.
/// </summary>
public class TrophyUnit : MonoBehaviour
{
    public Text text_Ranking;
    public Text text_Name;
    public Text text_Number;
    Trophy trophy;

    public void Init(Trophy trophy)
    {
        this.trophy = trophy;
        text_Ranking.text = trophy.qualify.ToString();
        text_Name.text = trophy.Name;
        text_Number.text = trophy.Number.ToString();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
