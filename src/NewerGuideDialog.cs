/*
 * Hides its object on the first mouse press or touch start.
 */
using UnityEngine;

public class NewerGuideDialog : MonoBehaviour 
{
	private bool blnPhone = false;
	void Awake()
	{
		blnPhone = true;
	}
	void Update()
	{
		if(Input.GetMouseButtonDown(0)&&gameObject.activeSelf)
		{
			gameObject.SetActive(false);
			
		}
		else if (blnPhone) {
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && gameObject.activeSelf)
			{
				gameObject.SetActive(false);
				
			}
		}
	}
}
