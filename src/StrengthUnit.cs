/*
 * Fills one strength ranking row and marks the player's own club by colouring its name.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrengthUnit : Base
{
    public Text text_Ranking;
    public Text text_Name;
    public Text text_Number;
    Strength strength;

    public void Init(Strength strength)
    {
        this.strength = strength;
        text_Ranking.text = strength.qualify.ToString();
        // An empty name falls back to the server ID.
        if (!string.IsNullOrEmpty(strength.Name))
        {
            text_Name.text = strength.Name;
        }
        else
        {
            text_Name.text = strength.ID.ToString();
        }
        text_Number.text = strength.Number.ToString();

        // Only the row whose ID matches the player's club gets the blue name colour.
        if (strength.ID == AppDelegate.clubClassMy.ClubID)
        {
            text_Name.color = new Color(43 / 255f, 133 / 255f, 1, 1);
        }
    }
}
