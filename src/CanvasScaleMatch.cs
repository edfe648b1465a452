/*
 * On Awake, chooses the CanvasScaler match axis by comparing the screen aspect with 960:640, and
 * publishes the canvas size and usable panel width through AppDelegate statics. Each branch then
 * passes a width to MainMapTopInfo.SetWidth on every active object tagged TopInfo, so those
 * objects need that component.
 */
using UnityEngine;
using UnityEngine.UI;
using game;

public class CanvasScaleMatch : MonoBehaviour
{//画布自适应：按屏幕宽高比与标准尺寸比较，设置CanvasScaler的匹配方式并记录画布宽高

	public static float standard_width = 960;//标准尺寸
	public static float standard_height = 640;
	public static float design_width = 1140;
	public static float fCanvasWidthMax = 1266;//宽为：手机上方有语音输入时，单角色地图系统里的遮挡距离
	private bool blnPhone = false;//添加该变量使其他游戏不自动判断是否为手机类型

	void Awake()
	{
		AppDelegate.fCanvasWidthMax = fCanvasWidthMax;
		float widPix = Screen.width;
		float heiPix = Screen.height;

		float widStandard = standard_width;
		float heiStandard = standard_height;

		// 标准屏横竖比
		float standardRate = widStandard / heiStandard;
		// 设置当前横竖比
		float currentRate = widPix / heiPix;
		
		CanvasScaler cs = transform.GetComponent<CanvasScaler>();
		// Screens narrower than 1.5 match width: the canvas stays 960 wide and height grows, e.g.
		// 1280x1024 gives 960x768.
		if (currentRate < standardRate)
		{
			cs.matchWidthOrHeight = 0;
			
			AppDelegate.fCanvasWidth = widStandard;
			AppDelegate.fCanvasHeight = widStandard*heiPix/widPix;

			AppDelegate.fPanelWidthReal = AppDelegate.fCanvasWidth;

			AppDelegate.blnIphoteX = false;
			GameObject[] arr=  GameObject.FindGameObjectsWithTag("TopInfo");//添加挡上方带刘海关键代码
			if(arr != null)
			{
				foreach(GameObject tmpObj in arr)
				{
					tmpObj.GetComponent<MainMapTopInfo>().SetWidth(AppDelegate.fCanvasWidth);
				}
			}
		}
		else
		{
			// Wider screens match height: height stays 640 and width grows, e.g. 2436x1125 gives
			// about 1386.
			cs.matchWidthOrHeight = 1;
			AppDelegate.fCanvasHeight = heiStandard;
			AppDelegate.fCanvasWidth = heiStandard*widPix/heiPix;
			GameUtils.doDebug("AppDelegate.fCanvasWidth=" + AppDelegate.fCanvasWidth + "__design_width=" + design_width, 0);
			// The wider 1266 panel width is used only when the canvas exceeds 1140 and blnPhone is
			// true.
			if(AppDelegate.fCanvasWidth > design_width && blnPhone)
			{
				AppDelegate.blnIphoteX = true;
				
				AppDelegate.fPanelWidthReal = AppDelegate.fCanvasWidthMax;
				
				GameObject[] arr=  GameObject.FindGameObjectsWithTag("TopInfo");//添加挡上方带刘海关键代码
				if(arr != null)
				{
					foreach(GameObject tmpObj in arr)
					{
						tmpObj.GetComponent<MainMapTopInfo>().SetWidth(AppDelegate.fPanelWidthReal);
					}
				}
			}
			else
			{
				AppDelegate.blnIphoteX = false;
				
				AppDelegate.fPanelWidthReal = AppDelegate.fCanvasWidth;
				
				GameObject[] arr=  GameObject.FindGameObjectsWithTag("TopInfo");//添加挡上方带刘海关键代码
				if(arr != null)
				{
					foreach(GameObject tmpObj in arr)
					{
						tmpObj.GetComponent<MainMapTopInfo>().SetWidth(AppDelegate.fCanvasWidth);
					}
				}
			}
		}		
	}
}
