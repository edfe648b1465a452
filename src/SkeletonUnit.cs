/*
 * Fills one skeleton ranking row with a rank, a name and three counts taken from the given record,
 * and keeps the record.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkeletonUnit : MonoBehaviour
{
    public Text text_Ranking;
    public Text text_Name;
    public Text text_Number1;
    public Text text_Number2;
    public Text text_Number3;
    Skeleton skeleton;

    /// <summary>
    /// The name is shown exactly as given, with no fallback to the ID when it is empty.
    /// </summary>
    public void Init(Skeleton skeleton)
    {
        this.skeleton = skeleton;
        text_Ranking.text = skeleton.qualify.ToString();
        text_Name.text = skeleton.Name;
        text_Number1.text = skeleton.Number1.ToString();
        text_Number2.text = skeleton.Number2.ToString();
        text_Number3.text = skeleton.Number3.ToString();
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
