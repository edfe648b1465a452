/*
 * Pages tfParent sideways by swipe in steps of 800 units. A press over a layer-12 UI object
 * records the start position, dragging moves tfParent's x directly, and release tweens one page
 * left or right or back to the start. isMove locks input while a tween runs, and after a page
 * change StartMove calls ChangeGrade on this GameObject's YellowWipeScene. Awake sets blnPhone
 * true, so Update takes the touch path; the mouse path runs only when blnPhone is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
public class DragAramyCard : MonoBehaviour
{
    public Transform tfParent;
    Vector3 startpos, posnow;
    Vector2 tfVect;
	float Flo_Speed =1f;
	/// <summary>
	/// Minimum drag for a page change and the snap-back divisor; a page step is 4 * fLong = 800.
	/// </summary>
	float fLong=200f; 
    bool blnPhone;
	bool isMove=false;
	bool  IsPhone1=true;

    void Awake()
    {
        blnPhone = true;
        tfVect = tfParent.GetComponent<RectTransform>().sizeDelta;
    }

    Vector2 pos;
    bool IsDown = false;

    void Update()
    {
        if(blnPhone)
        {
            TouchPhone();
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                if(!isMove)
                {
    				posnow = tfParent.localPosition;    
    				startpos = Input.mousePosition;
    				// Only presses that land on layer 12 set IsDown, so drags begun elsewhere
    				// leave the list in place.
    				if (IsPointerOverUIObject())
    				{
    					IsDown = true;
    				}
                }
            }
            
            
            if (Input.GetMouseButton(0))
            {
                
                if (IsDown)
                {
                    if(!isMove)
                    {
                        pos = Input.mousePosition - startpos;
                        Vector2 size = tfParent.localPosition;
                        tfParent.localPosition = new Vector2(size.x + pos.x, size.y);
                        // Resetting startpos makes each frame add only that frame's mouse
                        // movement.
                        startpos = Input.mousePosition;
                    }
                }
            }
            
            if (Input.GetMouseButtonUp(0))
            {
                IsDown = false;
                // A right page needs a drag of at least 200 and a start x below -200; a left page
                // needs -200 or less and a start x above -1400. The duration factor shrinks as the
                // drag grows: 300 units give (800-300)/800 = 0.625, a 0.3125 second move.
                if(tfParent.localPosition.x - posnow.x >= fLong &&posnow.x<-fLong)
                {
                    if(!isMove)
                    {
                        isMove=true;
                        StartCoroutine(StartMove(posnow.x+4*fLong,(800-Mathf.Abs(tfParent.localPosition.x - posnow.x) )/ 800f,true));
                    }
                }
                else if(tfParent.localPosition.x - posnow.x <= -fLong &&posnow.x>-1600+fLong)
                {
                    if(!isMove)
                    {
                        isMove=true;
                        StartCoroutine(StartMove(posnow.x-4*fLong,(800-Mathf.Abs(tfParent.localPosition.x - posnow.x) )/ 800f,true));
                    }
                }
                else
                {
                    if(!isMove)
                    {
                        if (tfParent.localPosition.x != posnow.x)
                        {
                            isMove=true;
                            // The snap-back factor is distance over 200, capped at 1, so a
                            // 100-unit drag gives 0.5, a 0.25 second move.
                            StartCoroutine(StartMove( posnow.x,Mathf.Min( 1, Mathf.Abs(tfParent.localPosition.x - posnow.x) / 200f),false));
                        }
                    }
                }

            }
        }
        
    }
	IEnumerator StartMove(float fMove,float fScaling ,bool isChange)
	{
        // isMove is cleared only after waiting the same duration, so input stays locked while the
        // tween runs.
        float timer = 0.5f * fScaling;
		tfParent.DOLocalMoveX (fMove, timer, false);
        yield return new WaitForSeconds(timer);
		isMove=false;

		// Snap backs pass false, so only page changes re-evaluate the grade.
		if(isChange)
		{
			GetComponent<YellowWipeScene> ().ChangeGrade();
		}
	}

        /// <summary>
        /// Returns true when any event-system raycast hit at the position is on layer 12.
        /// </summary>
        public bool IsPointerOverUIObject(Vector2 screenPosition)
        {
            PointerEventData eventData = new PointerEventData(EventSystem.current);
            eventData.position = screenPosition;

            //记录点击到的第12层物体的个数
            int hitUICount = 0;
            List<RaycastResult> raycastResults = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventData, raycastResults);
            for (int i = 0; i < raycastResults.Count; i++)
            {
                int uiLayer = raycastResults[i].gameObject.layer;

                if (uiLayer == 12)
                {
                    hitUICount++;
                }
            }

            return hitUICount > 0;
        }
        public bool IsPointerOverUIObject()
        {
            return IsPointerOverUIObject(Input.mousePosition);
        }
		void TouchPhone()
		{
			// Only one-finger touches count; a Began over layer 12 clears IsPhone1, which Ended
			// and Moved then require.
			if(Input.touchCount==1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if(IsPointerOverUIObject(Input.GetTouch(0).position)&&!isMove)
					{
						IsPhone1 =false;
						posnow = tfParent.localPosition; 
					}
				}
				if (Input.GetTouch(0).phase ==TouchPhase.Ended && !IsPhone1)
				{  
					IsPhone1=true;
					// Same release rules as the mouse path, but the bounds are start x below 0 for
					// a right page and above -1600 for a left one.
					if(tfParent.localPosition.x - posnow.x >= fLong &&posnow.x<0)
					{
						if(!isMove)
						{
							isMove=true;
							StartCoroutine( StartMove(posnow.x+4*fLong,(800-Mathf.Abs(tfParent.localPosition.x - posnow.x) )/ 800f,true));
						}
					}
					else if(tfParent.localPosition.x - posnow.x <= -fLong &&posnow.x>-1600)
					{
						if(!isMove)
						{
							isMove=true;
							StartCoroutine( StartMove(posnow.x-4*fLong,(800-Mathf.Abs(tfParent.localPosition.x - posnow.x) )/ 800f,true));
						}
					}
					else
					{
						if(!isMove)
						{
							if (tfParent.localPosition.x != posnow.x)
							{
								isMove=true;
                                StartCoroutine(StartMove(posnow.x,  Mathf.Min(1, Mathf.Abs(tfParent.localPosition.x - posnow.x) / 200f), false));
							}
						}
					}
				}
				if (Input.GetTouch(0).phase ==TouchPhase.Moved)
				{
					if(!IsPhone1)
					{
						if(!isMove)
						{
							// x moves by the "Mouse X" axis value, not by the touch's own delta.
							pos = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
							Vector2 size = tfParent.localPosition;
							tfParent.localPosition = new Vector2(size.x + pos.x, size.y);
						}
					}
				}
			
			}
		}
}
