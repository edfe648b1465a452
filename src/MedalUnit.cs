/*
 * Shows one medal row: Init keeps the Medal and writes its ranking, name and six counts into the
 * row's Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedalUnit : MonoBehaviour
{
	
	public Text text_Ranking;
	public Text text_Name;
    public Text text_Number1;
    public Text text_Number2;
    public Text text_Number3;
    public Text text_Namber4;
    public Text text_Number5;
    public Text text_Namber6;
    Medal medal;

	public void Init (Medal medal){
        this.medal = medal;
        // Concatenating with an empty string turns qualify into its text form.
        this.text_Ranking.text = medal.qualify + "";
        this.text_Name.text = medal.Name ;
        this.text_Number1.text = medal.Number1.ToString();
        this.text_Number2.text = medal.Number2.ToString();
        this.text_Number3.text = medal.Number3.ToString();
        this.text_Namber4.text = medal.Number4.ToString();
        this.text_Number5.text = medal.Number5.ToString();
        this.text_Namber6.text = medal.Number6.ToString();

    }
	
	void Start () {
		
	}
	void Update () {
		
	}
}
