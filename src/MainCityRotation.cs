/*
 * Drives a main-city scene that turns a parent transform between three fixed yaw headings (0, 120
 * and 240 degrees) in response to horizontal swipes, taps and guide calls. Update checks the guide
 * state and then hands input to TouchPhone or to the mouse path, and both decide from the release
 * distance whether to advance, step back or snap back. Each turn runs through the StartRotation
 * coroutine, which sets the signpost children, tweens the parent, and only then clears isMove,
 * shows the button for the reached heading and stores it in tfNowDirect. isMove blocks new
 * gestures while a tween is running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.EventSystems;

/// <summary>
/// Inherits JudgeIsNewer and iGuideStep from Base, and Update uses both to decide whether input is
/// handled.
/// </summary>
public class MainCityRotation : Base {
    public Transform tfParent;
    public GameObject objRoot;
    Vector3 startpos;
    Vector3 posnow;
    /// <summary>
    /// Heading the parent is at or turning toward. It is compared by value against the entries of
    /// vectorParent, so it must only ever hold one of those vectors.
    /// </summary>
    Vector3 tfNowDirect;
    /// <summary>
    /// Set to true in Awake, so Update uses TouchPhone and returns before reaching the mouse
    /// handling.
    /// </summary>
    bool blnPhone;
    /// <summary>
    /// Index 3 repeats heading 0 so that index arithmetic in the swipe loops wraps. A right swipe
    /// from index 2 targets index 3, which is heading 0, and a left swipe from heading 0 matches
    /// index 3 and targets index 2.
    /// </summary>
    Vector3[] vectorParent;
    /// <summary>
    /// City pieces for the three headings, in the same order as vectorParent indices 0 to 2. Each
    /// piece holds the lubiaoRight and lubiaoLift children that are toggled per heading.
    /// </summary>
    Transform[] objCheng;
    float Flo_Speed = 1f;
    /// <summary>
    /// Minimum horizontal drag, in screen pixels, that counts as a swipe. Awake resets it to a
    /// quarter of the canvas width.
    /// </summary>
    float fLong = 200;
    /// <summary>
    /// Canvas width, used both to derive fLong and to scale tween durations.
    /// </summary>
    float fCanvas = 800;
    void Awake()
    {
        
        blnPhone = true;
		// Combines the static meshes under objRoot into batches before any rotation starts.
		if (objRoot != null)
		{
			//静态合批
			StaticBatchingUtility.Combine(objRoot);
		}
		Transform tf = GameObject.Find("BaseCanvas").transform;
		fCanvas = tf.GetComponent<RectTransform>().sizeDelta.x;

		// For example, a canvas 800 wide gives a swipe threshold of 200.
		fLong = fCanvas / 4;
        tfParent.localEulerAngles = new Vector3(0, 0, 0);
        vectorParent = new Vector3[4];
        vectorParent[0] = new Vector3(0, 0, 0);
        vectorParent[1] = new Vector3(0, 120, 0);
        vectorParent[2] = new Vector3(0, 240, 0);
        vectorParent[3] = new Vector3(0, 0, 0);
        objCheng = new Transform[3];
        Transform tfCheng = GameObject.Find("MainCityScene").transform.FindChild("zhucheng");
        objCheng[0] = tfCheng.FindChild("chengFront");
        objCheng[1] = tfCheng.FindChild("chengLift");
        objCheng[2] = tfCheng.FindChild("chengRight");

        tfNowDirect = vectorParent[0];
        objCheng[0].FindChild("lubiaoRight").gameObject.SetActive(true);
        objCheng[0].FindChild("lubiaoLift").gameObject.SetActive(true);

        // When iMatchType is 4, adds the boss panel, clears the flag so it does not fire again,
        // and turns to heading 120. A scaling of 0 makes the tween duration zero.
        if (AppDelegate.iMatchType == 4)
        {
            UIManager.AddChild(transform, EUIType.Boss_Panel);
            AppDelegate.iMatchType = 0;
            transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);

            tfNowDirect = vectorParent[1];
            StartCoroutine(StartRotation(tfNowDirect, 0));
        }

		//设置球员的状态
		foreach (Transform node in ObjPerson.transform)
		{
            // Every child of ObjPerson must have an Animator somewhere below it, or this line
            // throws.
            node.GetComponentInChildren<Animator>().SetInteger("Status", 10);
		}
    }

    /// <summary>
    /// 构造
    /// </summary>
    public MainCityRotation()
    {
    }
    /// <summary>
    /// 选择旋转
    /// </summary>
    /// <param name="idex">Idex.</param>
    /// <param name="iTime">I time.</param>
    public void ChooseRotation(int idex, int iTime = 0)
    {
        // Hides all three heading buttons. StartRotation shows the button for the target again
        // once the tween has finished.
        transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);
        transform.FindChild("ObjectLiftBtn").gameObject.SetActive(false);
        transform.FindChild("ObjectRightBtn").gameObject.SetActive(false);
        // Updates tfNowDirect before the tween starts. Unlike the swipe paths, this does not set
        // isMove.
        tfNowDirect = vectorParent[idex];
        StartCoroutine(StartRotation(tfNowDirect, iTime));
    }

	/// <summary>
	/// 新手引导点击
	/// </summary>
	public void SetGuide(int idex = 2)
    {
        // Stores the target heading first, so any input read during the one-second guide tween
        // already compares against the new heading.
        tfNowDirect = vectorParent[idex];
        transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);
        transform.FindChild("ObjectLiftBtn").gameObject.SetActive(false);
        transform.FindChild("ObjectRightBtn").gameObject.SetActive(false);
        StartCoroutine(StartGuide(idex));
    }
    /// <summary>
    /// Turns to the guide heading over one second, then sets up that heading's buttons and
    /// signposts. It handles only index 2 specially, and every other index is treated like the
    /// front heading.
    /// </summary>
    IEnumerator StartGuide(int idex)
    {
        tfParent.DORotate(vectorParent[idex], 1, RotateMode.Fast);
        yield return new WaitForSeconds(1);
        if (idex == 2)
        {
            transform.FindChild("ObjectRightBtn").gameObject.SetActive(true);
            // Places the guide arrow image under the Button_HuiMeng child of the right-heading
            // button, with zero rotation and a 70-unit upward offset.
            GameObject goj = UIManager.AddChild(transform.FindChild("ObjectRightBtn").Find("Button_HuiMeng"), EUIType.NewerGuide_NewerGuideImageArr);
            goj.name = "NewerGuide_NewerGuideImageArr";
            goj.transform.localEulerAngles = new Vector3(0, 0, 0);
            goj.transform.localPosition = new Vector3(0, 70, 0);
            goj.SetActive(true);
            objCheng[2].FindChild("lubiaoRight").gameObject.SetActive(true);
            objCheng[2].FindChild("lubiaoLift").gameObject.SetActive(true);
            objCheng[0].FindChild("lubiaoRight").gameObject.SetActive(false);
            objCheng[0].FindChild("lubiaoLift").gameObject.SetActive(false);
        }
        else
        {
            objCheng[2].FindChild("lubiaoRight").gameObject.SetActive(false);
            objCheng[2].FindChild("lubiaoLift").gameObject.SetActive(false);
            objCheng[0].FindChild("lubiaoRight").gameObject.SetActive(true);
            objCheng[0].FindChild("lubiaoLift").gameObject.SetActive(true);
            transform.FindChild("ObjectFrontBtn").gameObject.SetActive(true);
        }

    }
    void Update()
    {
        // Spins the player group by 0.1 degree per frame, so the speed depends on frame rate, and
        // does this even while input is blocked by the guide checks below.
        ObjPerson.transform.Rotate(0f, -0.1f, 0f);

        //新手引导
        if (JudgeIsNewer())
        {
            return;
        }
        //训练引导
        if (AppDelegate.cityClassMy != null && iGuideStep == 230 && AppDelegate.cityClassMy.IOffcierID == 3)
        {
            return;
        }
        if (AppDelegate.cityClassMy != null)
        {
            if (iGuideStep == 220 && AppDelegate.cityClassMy.IOffcierID == 2 ||
                iGuideStep == 210 && AppDelegate.cityClassMy.IOffcierID == 2 )
            {
                return;
            }
        }

        if (blnPhone)
        {
            TouchPhone();

            return;
        }

        // Starts a drag only when the press is not over UI and no tween is running. IsDown stays
        // false otherwise, so the following held and released checks do nothing.
        if (Input.GetMouseButtonDown(0) && !isMove)
        {
            posnow = Input.mousePosition;
            IsDown = false;
            if (IsPointerOverUIObject() != true)
            {
                IsDown = true;
            }
        }
        if (Input.GetMouseButton(0) && IsDown && !isMove)
        {
            if (tfNowDirect == vectorParent[0])
            {
                transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);
            }
            else if (tfNowDirect == vectorParent[2])
            {
                transform.FindChild("ObjectRightBtn").gameObject.SetActive(false);
            }
            else if (tfNowDirect == vectorParent[1])
            {
                transform.FindChild("ObjectLiftBtn").gameObject.SetActive(false);
            }
            // Turns the parent freely with the drag, at 60 times the mouse delta per second. The
            // release below then snaps it to a fixed heading.
            tfParent.transform.Rotate(new Vector3(0, Input.GetAxis("Mouse X") * Time.deltaTime * 60f, 0));
        }
        if (Input.GetMouseButtonUp(0) && IsDown)
        {
            IsDown = false;
            // A release at least fLong pixels to the right advances by one heading: 0 to 120, 120
            // to 240, and 240 to index 3, which is heading 0.
            if (Input.mousePosition.x - posnow.x >= fLong && !isMove)
            {
                isMove = true;
                for (int i = 0; i < 3; i++)
                {
                    if (tfNowDirect == vectorParent[i])
                    {
                        if (tfNowDirect == vectorParent[0])
                        {
                            transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);
                        }
                        else if (tfNowDirect == vectorParent[2])
                        {
                            transform.FindChild("ObjectRightBtn").gameObject.SetActive(false);
                        }
                        else if (tfNowDirect == vectorParent[1])
                        {
                            transform.FindChild("ObjectLiftBtn").gameObject.SetActive(false);
                        }
                        // The tween time falls as the swipe gets longer. With a canvas width of
                        // 800, a 300-pixel swipe gives (800 - 300) / 800 = 0.625 s.
                        StartCoroutine(StartRotation(vectorParent[i + 1], (fCanvas - Mathf.Abs(Input.mousePosition.x - posnow.x)) / fCanvas));
                        break;
                    }
                }
            }
            else if (Input.mousePosition.x - posnow.x <= -fLong && !isMove)
            {
                isMove = true;
                // The loop starts at 1, so heading 0 matches index 3 and steps back to 240.
                // Heading 120 steps back to 0.
                for (int i = 1; i < 4; i++)
                {
                    if (tfNowDirect == vectorParent[i])
                    {
                        if (tfNowDirect == vectorParent[0])
                        {
                            transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);
                        }
                        else if (tfNowDirect == vectorParent[2])
                        {
                            transform.FindChild("ObjectRightBtn").gameObject.SetActive(false);
                        }
                        else if (tfNowDirect == vectorParent[1])
                        {
                            transform.FindChild("ObjectLiftBtn").gameObject.SetActive(false);
                        }
                        StartCoroutine(StartRotation(vectorParent[i - 1], (fCanvas - Mathf.Abs(Input.mousePosition.x - posnow.x)) / fCanvas));
                        break;
                    }
                }
            }
            else
            {
                if (!isMove)
                {
                    // A drag shorter than fLong snaps back to the current heading. The tween time
                    // is the drag share of the canvas width, capped at 1, for example 100 / 800 =
                    // 0.125 s.
                    if (Input.mousePosition.x != posnow.x)
                        
                    {
                        isMove = true;
                        StartCoroutine(StartRotation(tfNowDirect, Mathf.Min(1, Mathf.Abs(Input.mousePosition.x - posnow.x) / fCanvas)));
                    }
                }

                if (!isMove)
                {
                    // Reached only when the release is exactly where the press began, and then it
                    // shows the current heading's button again.
                    if (Input.mousePosition.x == posnow.x ) {
                        //点击事件写这里
                        if (tfNowDirect == vectorParent[0])
                        {
                            transform.FindChild("ObjectFrontBtn").gameObject.SetActive(true);
                        }
                        else if (tfNowDirect == vectorParent[2])
                        {
                            transform.FindChild("ObjectRightBtn").gameObject.SetActive(true);
                        }
                        else if (tfNowDirect == vectorParent[1])
                        {
                            transform.FindChild("ObjectLiftBtn").gameObject.SetActive(true);
                        }

                    }
                    
                }
             }
        }
    }

    /// <summary>
    /// 前面携程
    /// </summary>
    IEnumerator StartRotation(Vector3 vectNow, float fScaling)
    {
        // Only indices 0 to 2 are checked. A target of heading 0 matches index 0, so the front
        // piece shows its signposts and the other two pieces hide theirs.
        for (int i = 0; i < 3; i++)
        {
            if (vectNow == vectorParent[i])
            {
                for (int j = 0; j < 3; j++)
                {
                    if (i == j)
                    {
                        objCheng[j].FindChild("lubiaoRight").gameObject.SetActive(true);
                        objCheng[j].FindChild("lubiaoLift").gameObject.SetActive(true);
                        continue;
                    }
                    objCheng[j].FindChild("lubiaoRight").gameObject.SetActive(false);
                    objCheng[j].FindChild("lubiaoLift").gameObject.SetActive(false);
                }
            }
        }
        // RotateMode.Fast takes the shortest way round, so going from 240 to 0 turns through 120
        // degrees, not 240.
        float timer = 1f * fScaling;
        tfParent.DORotate(vectNow, timer, RotateMode.Fast);
        yield return new WaitForSeconds(timer);
        // isMove is cleared only after the wait, so swipes that end while the tween is running are
        // ignored.
        isMove = false;
        if (vectNow == vectorParent[0])
        {
            transform.FindChild("ObjectFrontBtn").gameObject.SetActive(true);
        }
        else if (vectNow == vectorParent[2])
        {
            transform.FindChild("ObjectRightBtn").gameObject.SetActive(true);
        }
        else if (vectNow == vectorParent[1])
        {
            transform.FindChild("ObjectLiftBtn").gameObject.SetActive(true);
        }
        // tfNowDirect is updated only after the tween, so the heading comparisons made during the
        // tween still use the old heading.
        tfNowDirect = vectNow;
    }
    /// <summary>
    /// 是否点击UI  判断目标位置 是否为UI
    /// </summary>
    public bool IsPointerOverUIObject(Vector2 screenPosition)
    {
        // 实例化点击事件
        PointerEventData eventDataCurrentPosition = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        // 将点击位置的屏幕坐标赋值给点击事件 
        eventDataCurrentPosition.position = screenPosition;
        // Counts raycast hits that are not on layer 15. No hits, or hits only on layer 15, give
        // false, so the press counts as a drag on the scene.
        int tempInt = 0;
        // 向点击处发射射线 
        List<RaycastResult> results = new List<RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        for (int i = 0; i < results.Count; i++)
        {
            // 如果击中的UI在第15层，舍弃  
            if (results[i].gameObject.layer != 15)
            {
                tempInt += 1;
            }
        }
        return tempInt > 0;
    }

    public bool IsPointerOverUIObject()
    {
        // Uses the current mouse position. On touch devices TouchPhone passes the touch position
        // to the overload instead.
        return IsPointerOverUIObject(Input.mousePosition);
    }
    public GameObject ObjPerson;
    Vector2 pos;
    bool IsDown;
    bool isMove;
    /// <summary>
    /// True while no touch drag is active. It becomes false when a touch begins off UI with no
    /// tween running, and true again when that touch ends.
    /// </summary>
    private bool IsPhone1 = true;
    /// <summary>
    /// Handles only single-finger input, and the Began, Ended and Moved phases are checked in turn
    /// within the same frame. A second finger stops all handling, and if the drag ends during a
    /// multi-touch, IsPhone1 stays false until a later single-touch end resets it.
    /// </summary>
    void TouchPhone()
    {
        if ((Input.touchCount == 1))
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (IsPointerOverUIObject(Input.GetTouch(0).position) != true&&!isMove)
                {
                    IsPhone1 = false;
                    posnow = Input.GetTouch(0).position;

                }
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended&&!IsPhone1)
            {
                
                IsPhone1 = true;
                if (Input.GetTouch(0).position.x - posnow.x >= fLong && !isMove)
                {
                    isMove = true;
                    for (int i = 0; i < 3; i++)
                    {
                        if (tfNowDirect == vectorParent[i])
                        {
                            if (tfNowDirect == vectorParent[0])
                            {
                                transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);
                            }
                            else if (tfNowDirect == vectorParent[2])
                            {
                                transform.FindChild("ObjectRightBtn").gameObject.SetActive(false);
                            }
                            else if(tfNowDirect==vectorParent[1])
                            {
                                transform.FindChild("ObjectLiftBtn").gameObject.SetActive(false);
                            }
                            // Wrapping the time in Mathf.Abs keeps it positive when the swipe is
                            // longer than the canvas. For example, 1000 pixels on an 800-wide
                            // canvas gives 200 / 800 = 0.25 s.
                            StartCoroutine(StartRotation(vectorParent[i + 1], Mathf.Abs(fCanvas - Mathf.Abs(Input.GetTouch(0).position.x - posnow.x)) / fCanvas));
                        
                            
                            break;
                        }
                    }
                }
                else if (Input.GetTouch(0).position.x - posnow.x <= -fLong && !isMove)
                {
                    isMove = true;
                    // Same wrap-around as the mouse path: heading 0 matches index 3 and steps back
                    // to 240.
                    for (int i = 1; i < 4; i++)
                    {
                        if (tfNowDirect == vectorParent[i])
                        {
                            if (tfNowDirect == vectorParent[0])
                            {
                                transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);
                            }
                            else if (tfNowDirect == vectorParent[2])
                            {
                                transform.FindChild("ObjectRightBtn").gameObject.SetActive(false);
                            }
                            else if (tfNowDirect == vectorParent[1])
                            {
                                transform.FindChild("ObjectLiftBtn").gameObject.SetActive(false);
                            }
                            StartCoroutine(StartRotation(vectorParent[i - 1], Mathf.Abs(fCanvas - Mathf.Abs(Input.GetTouch(0).position.x - posnow.x)) / fCanvas));
                            break;
                        }
                    }
                }
                else
                {
                    if (!isMove)
                    {
                        if (Input.GetTouch(0).position.x != posnow.x)
                        {
                            isMove = true;
                            StartCoroutine(StartRotation(tfNowDirect, Mathf.Min(1, Mathf.Abs(Input.GetTouch(0).position.x - posnow.x) / fCanvas)));
                            // Returns so the button below is not shown at the start of the
                            // snap-back tween. StartRotation shows it when the tween finishes.
                            return;
                        }
                    }
                    // Reached for a tap with zero horizontal movement. It is also reached when a
                    // tween is already running, and then it shows the current heading's button.
                    if (tfNowDirect == vectorParent[0])
                    {
                        transform.FindChild("ObjectFrontBtn").gameObject.SetActive(true);
                    }
                    else if (tfNowDirect == vectorParent[2])
                    {
                        transform.FindChild("ObjectRightBtn").gameObject.SetActive(true);
                    }
                    else if (tfNowDirect == vectorParent[1])
                    {
                        transform.FindChild("ObjectLiftBtn").gameObject.SetActive(true);
                    }
                }
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved  && !IsPhone1&&!isMove)
            {
                if (tfNowDirect == vectorParent[0])
                {
                    transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);
                }
                else if (tfNowDirect == vectorParent[2])
                {
                    transform.FindChild("ObjectRightBtn").gameObject.SetActive(false);
                }
                else if (tfNowDirect == vectorParent[1])
                {
                    transform.FindChild("ObjectLiftBtn").gameObject.SetActive(false);
                }
                // Uses the Mouse X axis during a touch move at a factor of 15, lower than the
                // factor of 60 used on the mouse path.
                tfParent.transform.Rotate(new Vector3(0, Input.GetAxis("Mouse X") * Time.deltaTime * 15f, 0));
            }
            
        }
    }

   
}
