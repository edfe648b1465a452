/*
 * Spins a prize wheel. Onclick_Start picks one of two pointers and rotates it to a slot derived
 * from the given index. Wait then shows the claim button and calls the Lua LuckyPanel.ShowLingqu
 * after a fixed 2.5 seconds. Onclick_LinQu resets the pointer and swaps the buttons back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using LuaFramework;
using System;

public class LuckXuanZhuan : Base {
    public Transform tfFinger1;
    public Transform tfFinger2;
    Transform tfFinger;
    float iTimeStart;
   public float inum ;
    
    public Button Btn_Start;
    public Button Btn_LinQu;
    bool bifStart;
  
    int iSpeed = 720;
    int i;
    Tweener tween;
	public int index;
	public int iRooltimes = 3;
	public float iTime = 2.5f;
	float findex;
    // Use this for initialization
    void Start () {
        Btn_LinQu.gameObject.SetActive(false);
        Btn_Start.gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void Onclick_LinQu()
    {
        DialogManager.CreateSingleButtonDialog("领取成功", null, null, "确定");
        transform.gameObject.transform.FindChild("TurntableDetial").FindChild("Text_TiShi1").gameObject.SetActive(true);
        transform.gameObject.transform.FindChild("TurntableDetial").FindChild("ImgInfoBg").gameObject.SetActive(false);
         this.AppDelegate.ClearMyItemList(0);
        inum = 0;
        // tfFinger is assigned only in Onclick_Start, so this requires a spin first.
        tfFinger.transform.localEulerAngles = Vector3.zero;
        Btn_LinQu.gameObject.SetActive(false);
        Btn_Start.gameObject.SetActive(true);
    }
    /// <summary>
    /// 等待
    /// </summary>
    /// <returns></returns>
    public IEnumerator Wait()
    {
		yield return new WaitForSeconds(2.5f);

        Btn_LinQu.gameObject.SetActive(true);

        LuaFramework.Util.CallMethod("LuckyPanel", "ShowLingqu", gameObject); 

    }
    public void Onclick_Start(int INUM, int Itype)
    {    
        if (Itype == 1)
        {
            
            tfFinger = tfFinger1;
            
        }
        else
        {
          
            tfFinger = tfFinger2;
        }
        iSpeed = 360 +45;
        Btn_Start.gameObject.SetActive(false);
		System.Random rd = new System.Random ();
		// Next(2, 9) yields 2 to 8, adding 0.2 to 0.8 of a slot. With the sixteenth offset below,
		// the pointer stops within 13.5 degrees of slot INUM's angle.
		int num=rd.Next(2,9);
        if (INUM >= 8)
        {
            INUM = 8;
        }
        
		index = INUM;
		findex = INUM +num*0.1f;
        
		// Full backward turns plus findex eighths, offset by a sixteenth: 3 turns with findex 3.5
		// give -1080 - 157.5 + 22.5 = -1215 degrees. FastBeyond360 keeps the full turns.
		float iAngle = -iRooltimes * 360-findex*360f/8+360f/16;
        tween = tfFinger.transform.DORotate(new Vector3(0, 0, iAngle), iTime, RotateMode.FastBeyond360);
        StartCoroutine(Wait());
    }

}
