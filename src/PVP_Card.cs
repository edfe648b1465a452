/*
 * Wraps a grid cell's Button: a click stores the cell's own GameObject in its Opponent and raises
 * PVPCardClicked with the card as sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PVP_Card : MonoBehaviour
{
    Button button_Card;

    public Opponent oppent;

    public event EventHandler PVPCardClicked;

    public void Init(Opponent oppent) {
        this.oppent = oppent;
        button_Card = GetComponent<Button>();
        // Each Init call adds one more listener.
        button_Card.onClick.AddListener(OnClick_Card);
        
    }
    public void OnClick_Card() {

        oppent.goobj = this.gameObject;
        if (PVPCardClicked!=null)
        {
            PVPCardClicked(this, new EventArgs());
        }
    }
}
