/*
 * A level cell. Init writes the level number, shows the lock for grade 0 and shows
 * spriteLevel[grade - 1] for grades 1 to 3; other grades only set the text. OnClick_Card raises
 * CardClicked with this cell as sender when there is a subscriber.
 */
using UnityEngine;
using UnityEngine.UI;
public class YellowLevel : MonoBehaviour
{
    public event System.EventHandler CardClicked;
	public GameObject imgChoose;
	public Image imgLock;
	public Image imgLevel;
	public Text txtLevel;
	public Sprite[] spriteLevel;

	public void Init(int ilevel,int igrade)
    {
		txtLevel.text = ilevel.ToString();

        switch(igrade)
        {
		case 0:
			imgLock.gameObject.SetActive(true);
                break;
		case 1:
			imgLevel.gameObject.SetActive (true);
			imgLevel.sprite = spriteLevel[igrade-1];
                break;
		case 2:
			imgLevel.gameObject.SetActive (true);
			imgLevel.sprite = spriteLevel[igrade-1];
            break;
		case 3:
			imgLevel.gameObject.SetActive (true);
			imgLevel.sprite = spriteLevel[igrade-1];
            break;
        }
    }
    public void OnClick_Card()
    {
        if (CardClicked != null)
        {
            CardClicked(this, new System.EventArgs());
        }
    }
}
