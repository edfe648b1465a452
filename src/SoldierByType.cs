/*
 * Sets the image to the sprite for the player's country, where country 1 uses arrSprite[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class SoldierByType : Base {
	public Image img_Image;
	public Sprite[] arrSprite;
	private int itype;

	// Use this for initialization
	void Start ()
	{
		if(AppDelegate.clubClassMy!=null)
		{
			img_Image.sprite=arrSprite[AppDelegate.clubClassMy.Country-1];
			// itype marks that Start already set the sprite, so ShowCountryImg acts only if no
			// club was present at Start.
			itype=1;
		}
	}

	public void ShowCountryImg(){
		if(itype==0 && AppDelegate.clubClassMy!=null)
		{
			img_Image.sprite=arrSprite[AppDelegate.clubClassMy.Country-1];
		}
	}
}
