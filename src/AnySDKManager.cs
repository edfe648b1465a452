/*
 * Wraps the channel SDK singletons Game, GameUser, GameIAP, GameAnalytics and game.GameCrash:
 * init, login and logout, user-center features, payment, analytics events and crash identity.
 * DoLogin and DoPay store a caller callback and register this component once as listener by method
 * name. The SDK later answers through UserExternalCall or IAPExternalCall with a result code and
 * text. strLoginMsg caches the last login result so a repeated DoLogin can answer at once, and
 * blnLogoutSelf separates logouts started here from ones started in the SDK's own UI. Role
 * submission and payment read AppDelegate.clubClassMy, which must already be loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using LitJson;
using game;

public class AnySDKManager : Manager
{
	/// <summary>
	/// Receives the SDK's login result string unchanged; its first comma-separated field is parsed
	/// here as the account id.
	/// </summary>
	public delegate void LoginBackAction(string strPara);
	public delegate void PayBackAction(string strPara); 
	/// <summary>
	/// Gates DoLogin: false sends it back to DoInit instead of logging in. Set in Start and by init
	/// result codes 0 and 1.
	/// </summary>
	private bool blnInit = false;//初始化SDK
	/// <summary>
	/// These flags make listener registration happen once, on the first DoLogin or DoPay that
	/// reaches the SDK call.
	/// </summary>
	private bool blnSetUserListener = false;
	private bool blnSetPayListener = false;

	public static string appKey = "YOUR_APP_KEY";
	public static string appSecret = "YOUR_APP_SECRET";
	public static string privateKey = "YOUR_PRIVATE_KEY";
	public static string oauthLoginServer = "http://login.example/Web/Logintest2.php";
	
	/// <summary>
	/// Empty means no cached login. Filled with the raw result on login success (code 2) or account
	/// switch (code 15), and cleared on either logout path.
	/// </summary>
	private string strLoginMsg = string.Empty;
	private bool blnDoLogin = false;//执行登录过程
	private LoginBackAction _loginCallback;
	private PayBackAction _payCallback; 
	/// <summary>
	/// Stays -1 until a code 13 reply with status "success" arrives.
	/// </summary>
	public int iAntiAddictionResult = -1;//实名-1:未知，0：成年，1：未成年，2：禁用  
	/// <summary>
	/// First field of the login result; sent as both Account_Id and Account_Name by
	/// AnalyticsSetAccount and reset to 0 on logout.
	/// </summary>
	private int iLoginAccountID;
	/// <summary>
	/// True between DoLogout's SDK call and the code 7 reply, so that reply skips the cleanup
	/// DoLogout already did; cleared after every logout reply and before a fresh login.
	/// </summary>
	private bool blnLogoutSelf = false;
	/// <summary>
	/// Holds the product id from DoPay, not the SDK order id, and keys the charge request, success
	/// and failure analytics events so all three match.
	/// </summary>
	private string strPayOrderID = string.Empty;//分析需订单号
	public game.GameCrash _instance;

	void Start()
	{
		// Marked initialized before the SDK confirms, so DoLogin can proceed without waiting for
		// code 0; a code 1 reply clears it again.
		blnInit = true;
		this.DoInit();
	}

	public int GetChannelID()
	{
		return System.Convert.ToInt32(Game.getInstance().getChannelId());
	}

	/// <summary> 
	/// 初始化SDK 
	/// </summary> 
	public void DoInit()
	{
		// Called from Start and again by DoLogin while blnInit is false; success or failure
		// arrives later as code 0 or 1 in UserExternalCall.
		GameUtils.doDebug("AnySDKManager_DoInit", 0);
		Game.getInstance().init(appKey, appSecret, privateKey, oauthLoginServer);
	}

	/// <summary> 
	/// 绑定SDK用户回调方法 
	/// </summary> 
	public void SetUserListener()
	{
		// The SDK calls back by method name, so UserExternalCall must keep that name even though
		// it is private.
		GameUser.getInstance().setListener(this, "UserExternalCall");
	}

	/// <summary> 
	/// 设置SDK登录方法 
	/// </summary> 
	public void DoLogin(LoginBackAction loginCallback)
	{
		// The callback is replaced on every call, so only the most recent caller is answered by a
		// later login success.
		blnDoLogin = true;
		_loginCallback = loginCallback;
		GameUtils.doDebug("AnySDKManager_DoLogin1", 0);
		// Three outcomes: not initialized re-runs DoInit and returns without logging in or calling
		// back; logged in with a cached result calls back at once; otherwise a login is started.
		if(blnInit)
		{
			if(GameUser.getInstance().isLogined())
			{
				GameUtils.doDebug("AnySDKManager_DoLogin2_" + strLoginMsg, 0);
				// An SDK session with no cached result is closed rather than replayed; no callback
				// fires here, so the caller must call DoLogin again after logout.
				if(strLoginMsg == string.Empty)
				{
					DoLogout();
				}
				else
				{
					_loginCallback(strLoginMsg);
				}
			}
			else
			{
                blnLogoutSelf = false;
				GameUtils.doDebug("AnySDKManager_DoLogin2_" + strLoginMsg, 0);
				// Registered before login() because the result comes back only through
				// UserExternalCall.
				if(!blnSetUserListener)
				{
					blnSetUserListener = true;
					this.SetUserListener();
				}

				Dictionary<string, string> map = new Dictionary<string, string>();
				// Extra login parameters: the Unity device identifier under "mac" and an empty
				// "idfa".
				map.Add("mac", SystemInfo.deviceUniqueIdentifier);
				map.Add("idfa", string.Empty);
				
				// 扩展参数 
				DialogManager.ShowHidLoadingDialog();
				// The dialog opened by ShowHidLoadingDialog is closed by HideLoadingDialog in
				// UserExternalCall when any reply arrives.
				GameUser.getInstance().login(map);
			}
		}
		else
		{
			this.DoInit();
			return;
		}
	}
	
	/// <summary> 
	/// 是否登录成功 
	/// </summary> 
	public bool IsLogined()
	{
		return GameUser.getInstance().isLogined();
	}
	
	/// <summary> 
	/// 是否支持某功能 
	/// </summary> 
	public bool IsHasFunction(string strFunName)
	{
		return GameUser.getInstance().isFunctionSupported(strFunName);
	}
	
	/// <summary> 
	/// 用户登出(登出) 
	/// </summary> 
	public void DoLogout()
	{
		// Does nothing unless a session exists and the channel supports logout. The analytics
		// logout (type 2) is sent before iLoginAccountID is zeroed so it carries the account.
		// blnLogoutSelf is set before the SDK call so the code 7 reply skips this cleanup.
		if(GameUser.getInstance().isLogined())
		{
			if(GameUser.getInstance().isFunctionSupported("logout"))
			{
				HideToolBar();
				GameUtils.doDebug("萌略三国:AnalyticsSetAccount--悬浮2", 0);
				this.AnalyticsSetAccount(2);
				strLoginMsg = string.Empty;
				iLoginAccountID = 0;
				blnLogoutSelf = true;
				GameUser.getInstance().callFuncWithParam("logout", null);
			}
		}
	}
	
	/// <summary> 
	/// 进入Platform中心(个人中心) 
	/// </summary> 
	public void EnterPlatform()
	{
		// Like the other feature wrappers here, silently does nothing when the channel reports the
		// function unsupported.
		if(GameUser.getInstance().isFunctionSupported("enterPlatform"))
		{
			GameUser.getInstance().callFuncWithParam("enterPlatform", null);
		}
	}
	
	/// <summary> 
	/// 显示浮动工具条(悬浮窗) 
	/// </summary> 
	public void ShowToolBar()
	{
		GameParam param = new GameParam(4);
		if(GameUser.getInstance().isFunctionSupported("showToolBar"))
		{
			GameUser.getInstance().callFuncWithParam("showToolBar", param);
		}
	}
	
	/// <summary> 
	/// 隐藏浮动工具条(悬浮窗) 
	/// </summary> 
	public void HideToolBar()
	{
		if(GameUser.getInstance().isFunctionSupported("hideToolBar"))
		{
			GameUser.getInstance().callFuncWithParam("hideToolBar", null);
		}
	}
	
	/// <summary> 
	/// 账号切换(换账号) 
	/// </summary> 
	public void AccountSwitch()
	{
		if(GameUser.getInstance().isFunctionSupported("accountSwitch"))
		{
			GameUser.getInstance().callFuncWithParam("accountSwitch", null);
		}
	}
	
	/// <summary> 
	/// 退出(退出游戏) 
	/// </summary> 
	public void DoExit()
	{
		if(GameUser.getInstance().isFunctionSupported("exit"))
		{
			GameUser.getInstance().callFuncWithParam("exit", null);
		}
	}

	/// <summary> 
	/// 弹出退出提示界面 
	/// </summary> 
	public void ShowExitAlert()
	{
		DialogManager.CreateSingleButtonDialog("您确定要退出游戏？", "提示", DoExitOK, "退出");
	}

	private void DoExitOK()
	{
		// SubmitLoginGameRole reads clubClassMy without its own null check, so the role-exit
		// report (type 4) is only sent when a club is loaded.
		if(this.AppDelegate.clubClassMy != null)
		{
			this.SubmitLoginGameRole(4);
		}
		// SDK resources are released after the exit report and before Application.Quit.
		Game.getInstance().release();
		Application.Quit();
	}
	
	/// <summary> 
	/// 暂停(游戏暂停) 
	/// 游戏暂停官方暂无此接口，渠道可以在此接口提示用户暂停游戏
	/// </summary> 
	public void DoPouse()
	{
		if(GameUser.getInstance().isFunctionSupported("pause"))
		{
			GameUser.getInstance().callFuncWithParam("pause", null);
		}
	}
	
	/// <summary> 
	/// 实名注册(实名认证) 
	/// </summary> 
	public void RealNameRegister()
	{
		if(GameUser.getInstance().isFunctionSupported("realNameRegister"))
		{
			GameUser.getInstance().callFuncWithParam("realNameRegister", null);
		}
	}
	
	/// <summary> 
	/// 防沉迷查询(防沉迷) 
	/// </summary> 
	public void AntiAddictionQuery()
	{
		if(GameUser.getInstance().isFunctionSupported("antiAddictionQuery"))
		{
			GameUser.getInstance().callFuncWithParam("antiAddictionQuery", null);
		}
	}
	
	/// <summary> 
	/// 获取用户ID 
	/// </summary> 
	public string GetUserID()
	{
		return GameUser.getInstance().getUserID();
	}

	/*提交角色接口：
	1.用户选择或创建角色登录游戏时调用 dataType = 1
	2.当角色升级时调用 dataType = 2 
	3.当角色退出时调用 dataType = 4
	
	提交数据到渠道（统计分析、热云、游戏id绑定登录账户等）。对于某些渠道，内部会在登陆成功回调后或者充值成功回调后调 用该接口，这些渠道在游戏内不能重复调用。在查询接口中屏蔽了查询渠道是否需要单独调用提交数据的接口，iDataType取值 范围为1、2、3、4。如果游戏中再次调用本接口，会导致数据多报，影响数据报送统计和结算结果。具体建议如下：如果iDataType为. 1或2时，需要先通过isFunctionSupported接口查询是否需要单独调用。如果需要，游戏中可以调用；如果不需要，游戏中设置的不调用；如果iDataType为3时，如果未设置，不调用；若调用，按上述要求的时间点报；如果iDataType为4 时，需要先通过isFunctionSupported接口查询是否需要单独调用。如果需要，游戏中可以调用；如果不需要，游戏中设置的不 调用；若不调用，按上述要求的时间点报。
	游戏CP请根据自身需求取值
	注意：在游戏的主线程中调用此接口，内部没有作异步处理！！（kPlatformQihoo如需提交其他字段请通知360对接人）*/
	public void SubmitLoginGameRole(int iDataType)
	{
		GameUtils.doDebug("萌略三国：iDataType：" + iDataType, 0);

		bool bal = false;
		// Nothing is submitted, and no analytics update is sent, when the channel does not support
		// submitLoginGameRole.
		bal = GameUser.getInstance().isFunctionSupported("submitLoginGameRole");
		GameUtils.doDebug("萌略三国：bal：" + bal, 0);
		if(bal)
		{
			// A level-up report (type 2) also sends an analytics account update;
			// AnalyticsSetAccount maps type 3 to operate code "2".
			if(iDataType == 2)
			{
				this.AnalyticsSetAccount(3);
				GameUtils.doDebug("萌略三国：AnalyticsSetAccount--3", 0);
			}

			Dictionary<string, string> map = new Dictionary<string, string>();
			map.Add("dataType", iDataType.ToString());
			// Dereferences AppDelegate.clubClassMy, so a null club throws here; roleLevel is
			// always sent as "1".
			map.Add("roleId", this.AppDelegate.clubClassMy.ClubID.ToString());
			map.Add("roleName", this.AppDelegate.clubClassMy.ClubName);
			map.Add("roleLevel", "1");
			map.Add("zoneId", this.AppDelegate.iServerID.ToString());
			map.Add("zoneName", this.AppDelegate.strServerName);
			map.Add("balance", this.AppDelegate.clubClassMy.YuanBao.ToString()); //游戏币余额，如玩家账户中游戏币数量，是游戏在该渠道余额，为后续游戏充值与赠送项目，须在游戏经济系统中实 现）
			map.Add("partyName", string.Empty);
			map.Add("vipLevel", this.AppDelegate.clubClassMy.VipLevel.ToString());
			map.Add("roleCTime", this.AppDelegate.clubClassMy.CreateTime.ToString());
			// Only type 3 carries the current server time as roleLevelMTime; every other type
			// sends "-1".
			if(iDataType == 3)
			{
				map.Add("roleLevelMTime", GameUtils.GetNowServerTime().ToString());
			}
			else
			{
				map.Add("roleLevelMTime", "-1");
			}
			
			GameUtils.doDebug("萌略三国：map.dataType:" + map["dataType"], 0);
			GameUtils.doDebug("萌略三国：map.roleId:" + map["roleId"], 0);
			GameUtils.doDebug("萌略三国：map.roleName:" + map["roleName"], 0);
			GameUtils.doDebug("萌略三国：map.roleLevel:" + map["roleLevel"], 0);
			GameUtils.doDebug("萌略三国：map.zoneId:" + map["zoneId"], 0);
			GameUtils.doDebug("萌略三国：map.zoneName:" + map["zoneName"], 0);
			GameUtils.doDebug("萌略三国：map.balance:" + map["balance"], 0);
			GameUtils.doDebug("萌略三国：map.partyName:" + map["partyName"], 0);
			GameUtils.doDebug("萌略三国：map.vipLevel:" + map["vipLevel"], 0);
			GameUtils.doDebug("萌略三国：map.roleCTime:" + map["roleCTime"], 0);
			GameUtils.doDebug("萌略三国：map.roleLevelMTime:" + map["roleLevelMTime"], 0);

			GameParam obj = new GameParam(map);
			GameUser.getInstance().callFuncWithParam("submitLoginGameRole", obj);
		}
	}
	
	
	
	private void UserExternalCall(string msg)
	{
		GameUtils.doDebug("UserExternalCall("+msg+")", 0);
		// The message is parsed into key-value pairs; "code" and "msg" must both be present or the
		// dictionary indexer throws KeyNotFoundException.
		Dictionary<string, string> dict = GameUtil.stringToDictionary(msg);
		int code = System.Convert.ToInt32 (dict["code"]);
		string result = dict["msg"];

		// Runs for every reply code, including ones that need no UI, before the switch.
		DialogManager.HideLoadingDialog();
		this.AppDelegate.LoadSceneEnd();
		// Codes follow the result names in the trailing comments; codes 6, 8, 9, 10, 11, 14, 16
		// and any unlisted code are ignored.
		switch(code) {
		case 0://ProtocolUser.UserActionResultCode.kInitSuccess:
			blnInit = true;
			GameUtils.doDebug("UserExternalCall_kInitSuccess", 0);
			break;
			
		case 1://ProtocolUser.UserActionResultCode.kInitFail:
			blnInit = false;
			DialogManager.CreateSingleButtonDialog("初始化失败。");
			break;
			
		case 2://ProtocolUser.UserActionResultCode.kLoginSuccess:
			GameUtils.doDebug("UserExternalCall_kLoginSuccess", 0);
			// Order: toolbar and anti-addiction query first (its answer returns as code 13), then
			// cache the result, parse the account id, send analytics, answer the caller, set the
			// crash identity. Example: result "12345,abc" gives iLoginAccountID 12345.
			ShowToolBar();
			this.AntiAddictionQuery();//防沉迷
			strLoginMsg = result;
			string[] strAccountInfo = strLoginMsg.Split(new char[]{','});
			// int.Parse needs the first field to be a whole number in int range; otherwise it
			// throws and the later steps in this case do not run.
			iLoginAccountID = int.Parse(strAccountInfo[0]);

			GameUtils.doDebug("萌略三国:AnalyticsSetAccount--1", 0);
			GameUtils.doDebug("萌略三国:appdelegate.iCreate" + this.AppDelegate.iCreate, 0);
			this.AnalyticsSetAccount(1);
			// Invoked for every login success, including ones not started by DoLogin, using
			// whichever callback was stored last.
			_loginCallback(strLoginMsg);

			// The SDK account id is the crash-report identity; the club is not loaded before the game login.
			setUserIdentifier(iLoginAccountID.ToString());

			break;

		case 3://ProtocolUser.UserActionResultCode.kLoginNetworkError:
			DialogManager.CreateSingleButtonDialog("登录网络出错。");
			break;
			
			case 6://ProtocolUser.UserActionResultCode.kLoginCancel:
			break;

		case 5://ProtocolUser.UserActionResultCode.kLoginFail:
			DialogManager.CreateSingleButtonDialog("登录失败。");
			break;

		case 7://ProtocolUser.UserActionResultCode.kLogoutSuccess:
			// A logout started in the SDK's own UI gets the cleanup here and is passed on to
			// AppDelegate.DoLogout; one started by DoLogout was already cleaned up.
			if(!blnLogoutSelf)
			{
				GameUtils.doDebug("萌略三国:AnalyticsSetAccount--2", 0);
				this.AnalyticsSetAccount(2);
				strLoginMsg = string.Empty;
				iLoginAccountID = 0;
				this.AppDelegate.DoLogout();
			}
			blnLogoutSelf = false;
			break;

		case 8://ProtocolUser.UserActionResultCode.kLogoutFail:
			break;

		case 9://ProtocolUser.UserActionResultCode.kPlatformEnter:
			break;

		case 10://ProtocolUser.UserActionResultCode.kPlatformBack:
			break;

		case 11://ProtocolUser.UserActionResultCode.kPausePage:
			break;

		case 12://ProtocolUser.UserActionResultCode.kExitPage:
			// These two results mean the channel shows no exit screen, so the game asks the
			// player; any other result quits at once through DoExitOK.
			if(result == "onGameExit" || result == "onNo3rdExiterProvide")
			{//若无第三方Exit界面，回调此接口，若游戏自己有退出界面，则游戏需退出游戏  onGameExit
				this.ShowExitAlert();
			}
			else
			{
				this.DoExitOK();
			}
			break;

		case 19://渠道界面退出
			this.ShowExitAlert();
			break;

		case 13://防沉迷（认证）
			// The result is JSON whose "status" and "result" fields are read as strings; a
			// successful result "0" triggers RealNameRegister, and other values are only stored.
			JsonData authJson = JsonMapper.ToObject(result);
			string authStatus = (string)authJson["status"];
			if(authStatus == "success"){
				iAntiAddictionResult = int.Parse((string)authJson["result"]);
				if(iAntiAddictionResult == 0)
				{//适龄
					this.RealNameRegister();
				}
			}
			break;

		case 14://ProtocolUser.UserActionResultCode.kActivitysPage:
			break;
		case 15://ProtocolUser.UserActionResultCode.kAccountSwitchSuccess:
			// Caches the new account and sends an analytics login like code 2, but instead of a
			// callback it closes the server connection, clears game data and reloads LoginScene.
			strLoginMsg = result;
			string[] strAccountInfo_1 = strLoginMsg.Split(new char[]{','});
			iLoginAccountID = int.Parse(strAccountInfo_1[0]);
			GameUtils.doDebug("萌略三国:AnalyticsSetAccount--切换1", 0);
			this.AnalyticsSetAccount(1);
			GameUtils.doDebug("kAccountSwitchSuccess__strLoginMsg=" + strLoginMsg, 0);

			NetManager.SendCloseServerConnect();
			this.AppDelegate.ClearData();
			this.AppDelegate.LoadScene("LoginScene");
			break;

		case 16://ProtocolUser.UserActionResultCode.kAccountSwitchFail:
			break;

		default:
			break;
		}
	}

	
	#region 支付
	
	/// <summary> 
	/// 设置SDK支付方法 
	/// </summary> 
	public void SetPayListener()
	{
		// Called back by method name, so IAPExternalCall must keep that name.
		GameIAP.getInstance().setListener(this, "IAPExternalCall");
	}
	
	/// <summary> 
	/// SDK支付方法 
	/// </summary> 
	public void DoPay(string strProductID, PayBackAction payCallback)
	{
		// The callback and strPayOrderID are stored before the plugin check, so they change even
		// when no payment starts.
		_payCallback = payCallback;
		// The recharge row is used by index: 0 id, 1 name, 2 price, 4 virtual-currency amount, 5
		// description, 9 coin name, 10 coin rate, so it needs at least 11 entries.
		string[] arrProductInfo = DataModelContro.GetRechargeModelDataByKey(strProductID);
		Dictionary<string, string> profileMap = new Dictionary<string, string>();

		strPayOrderID = arrProductInfo[0];

		profileMap.Add("Product_Id", arrProductInfo[0]);
		profileMap.Add("Product_Name", arrProductInfo[1]);
		profileMap.Add("Product_Price", arrProductInfo[2]);
		profileMap.Add("Product_Count", "1");
		profileMap.Add("Product_Desc", arrProductInfo[5]);
		profileMap.Add("Coin_Name", arrProductInfo[9]);
		profileMap.Add("Coin_Rate", arrProductInfo[10]);

		// Role fields dereference AppDelegate.clubClassMy; Role_Grade is fixed at "1".
		profileMap.Add("Role_Id", this.AppDelegate.clubClassMy.ClubID.ToString());
		profileMap.Add("Role_Name", this.AppDelegate.clubClassMy.ClubName);
		profileMap.Add("Role_Grade", "1");
		profileMap.Add("Role_Balance", this.AppDelegate.clubClassMy.YuanBao.ToString()); //游戏内角色虚拟币余额
		profileMap.Add("Vip_Level", this.AppDelegate.clubClassMy.VipLevel.ToString());
		profileMap.Add("Party_Name", "无");
		profileMap.Add("Server_Id", this.AppDelegate.iServerID.ToString());
		profileMap.Add("Server_Name", this.AppDelegate.strServerName);
		profileMap.Add("EXT", string.Empty);

		List<string> listPlugins = GameIAP.getInstance().getPluginId();
		// Payment starts only with exactly one pay plugin; with none or several, nothing is shown
		// and the callback is never called.
		if(listPlugins != null && listPlugins.Count == 1)// 360SDK-支付(test)
		{
			GameUtils.doDebug("DoPay_payForProduct", 0);
			if(!blnSetPayListener)
			{
				blnSetPayListener = true;
				this.SetPayListener();
			}
			DialogManager.ShowLoadingDialog();
			GameIAP.getInstance().payForProduct(profileMap, string.Empty);
			
			// The charge-request event is sent after the payment call and keyed by the product id
			// in strPayOrderID.
			this.AnalyticsChargeRequest(arrProductInfo[0], arrProductInfo[1], arrProductInfo[2], arrProductInfo[4]);//分析：发起订单 
		}
	}

	//客户端在支付成功后调用SDK此接口获取OrderID用来与渠道进行对账使用
	public string GetOrderId()
	{
		List<string> listPlugins = GameIAP.getInstance().getPluginId();
		// Reads the first plugin's order id; DoPay has checked that exactly one plugin exists
		// before any pay reply can arrive.
		return GameIAP.getInstance().getOrderId(listPlugins[0]);
	}

	//需要取消订单时调用
	private void ResetPayState()
	{
		GameUtils.doDebug("ResetPayState", 0);
		GameIAP.getInstance().resetPayState();
	}



	private void IAPExternalCall(string msg)
	{
		GameUtils.doDebug("IAPExternalCall("+msg+")", 0);
		// Same message format as UserExternalCall: "code" and "msg" must be present.
		Dictionary<string, string> dict = GameUtil.stringToDictionary(msg);
		int code = System.Convert.ToInt32 (dict["code"]);
		string result = dict["msg"];

		DialogManager.HideLoadingDialog();
		switch (code) {
		case 0://PAY_RESULT_SUCCESS:
			// Success hands the SDK order id to the caller, then logs success under the product id
			// held in strPayOrderID.
			_payCallback(this.GetOrderId());

			this.AnalyticsChargeSuccess(strPayOrderID);//充值SDK支付成功：事件埋点；不要换地方会影响充值统计
			break;

		case 1://PAY_RESULT_FAIL:
			// Codes 1 to 4 each show a dialog and log a charge failure with the same text as
			// reason.
			DialogManager.CreateSingleButtonDialog("支付失败。");

			this.AnalyticsChargeFail(strPayOrderID, "支付失败。");
			break;

		case 2://PAY_RESULT_CANCEL:
			DialogManager.CreateSingleButtonDialog("支付取消。");

			this.AnalyticsChargeFail(strPayOrderID, "支付取消。");
			break;

		case 3://PAY_RESULT_TIMEOUT:
			DialogManager.CreateSingleButtonDialog("支付超时。");

			this.AnalyticsChargeFail(strPayOrderID, "支付超时。");
			break;

		case 4://PAY_RESULT_NETWORK_ERROR:
			DialogManager.CreateSingleButtonDialog("支付信息不完整。");

			this.AnalyticsChargeFail(strPayOrderID, "支付信息不完整。");
			break;

		case 7://接口：PAY_RESULT_CANCEL 
			this.ResetPayState();
			break;

		default:
			break;
		}
	}
	
	#endregion



	//TalkingData##########################################################
	/**
2013.9.24增加：
（1）为了更准确的统计数据，会话有了以下定义
一次会话内，游戏进入后台的秒数应小于一个上限阈值，如果超出这个阈值，就会生成一次新的会话。这个阈值我们叫它无效会话时间。
你可以调用setSessionContinueMillis方法来自定义无效会话时间，默认值为30秒。
（2）“游戏启动”指标是以用户每次重新启动游戏作为计算依据的。因此，必须在游戏入口类中调用“客户端初始化”接口，否则数据会出错。
（3）“游戏时长”的统计依赖于begin session和end session接口，必须确保调用顺序和数量一致，否则会出错。
  */
	//埋点：停止会话
	public void AnalyticsStopSession()
	{
		GameAnalytics.getInstance().stopSession();
	}

	//埋点：启动会话
	public void AnalyticsStartSession()
	{
		GameAnalytics.getInstance().startSession();
	}

	//设置无效会话时间
	public void SetSessionContinueMillis(long millis)
	{
		GameAnalytics.getInstance().setSessionContinueMillis(millis);
	}

	/**
	 2013年9月11日更新：
	 本接口是注册账号的专用接口，作用是记录了某个账号是在什么时间注册的。
	 本接口不应与游戏中的"登录"直接绑定，而应当在账号注册完成后再进行调用。
	 若玩家启动后登录，只需调用一次。
	 若登录后又退出，再直接登录，此时该怎么办？
	 第一，玩家没有选择注销，此时可以不用调用本接口；
	 第二，玩家选择了注销，此时应该相当于注册了新账户，可以再调用本接口，用于标记相关机器，
	 玩家再次登录时，仍不需要调用本接口。
	 玩家在游戏启动时已经调用过"客户端初始化"接口，因此此处无需再次调用，而只需将"account_id" 和"account_name"相同传入。
	 */
	//注册账号/设置账号
	public void AnalyticsSetAccount(int iType)
	{
		// Sends nothing while AppDelegate.clubClassMy is null; such calls are dropped, not queued.
		if(this.AppDelegate.clubClassMy != null)
		{
			Dictionary<string, string> profileMap = new Dictionary<string, string>();
			profileMap.Add("Account_Id", iLoginAccountID.ToString());//字符串：玩家的账号id,比如游戏中帐号的userid 
			profileMap.Add("Account_Name", iLoginAccountID.ToString());//字符串：玩家账号对应的昵称，即角色名，可以为空并请尽快设置为该玩家的角色名 
			profileMap.Add("Account_Type", Convert.ToString(0));//账户类型目前有两种：匿名（0），注册用户（1）；其中对后台来说，新注册的账户类型是注册用户，其它都是匿名 
			profileMap.Add("Account_Level", "1");//该玩家账号对应游戏角色的等级。若无法记录，可先设置为1级。 
			profileMap.Add("Account_Age", "1");//该玩家账号对应游戏角色的年龄 

			GameUtils.doDebug("萌略三国：AppDelegate.iCreate:" + this.AppDelegate.iCreate, 0);
			// iCreate 1 forces an update (type 3), and iCreate 1 or 2 is reset to -1, so the
			// override lasts one call. Example: iCreate 1 and iType 1 sends Account_Operate "2";
			// the next login call sends "0".
			if(this.AppDelegate.iCreate == 1)
			{
				iType = 3;
				GameUtils.doDebug("萌略三国：AnalyticsSetAccount：3", 0);
			}
			if(this.AppDelegate.iCreate == 1 || this.AppDelegate.iCreate == 2)
			{
				this.AppDelegate.iCreate = -1;
			}
			
			// Operate code mapping: 1 gives "0", 2 gives "1", any other value gives "2".
			if(iType == 1)
			{//1.登录
				profileMap.Add("Account_Operate", Convert.ToString(0));
			}
			else if(iType == 2)
			{//2.登出
				profileMap.Add("Account_Operate", Convert.ToString(1));
			}
			else
			{//3.更新
				profileMap.Add("Account_Operate", Convert.ToString(2));
			}

			profileMap.Add("Account_Gender", Convert.ToString(2));//字符串：玩家账号对应游戏角色的性别 
			profileMap.Add("Server_Id", this.AppDelegate.iServerID.ToString());//字符串：玩家账号对应的玩家的游戏服务器（包括合服前的区服ID）；如果不确定，写“默认”
			
			GameParam param = new GameParam(profileMap);
			GameUtils.doDebug("AnalyticsSetAccount_" + iType, 0);
			GameAnalytics.getInstance().callFuncWithParam("setAccount", param);
		}
	}

	//充值请求，设置账号充值状态
	public void AnalyticsChargeRequest(string strOrderID, string strOrderName, string strYMB, string strYuanBao)
	{
		// Currency_Type is always "CNY"; the amounts are passed through as text.
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Order_Id", strOrderID},//字符串：订单id 字符串长度不超过128位，唯一标识 
			{"Product_Name", strOrderName},//字符串：产品名称 
			{"Currency_Amount", strYMB},//字符串：现实货币数量（充值的现实货币总量） 
			{"Currency_Type", "CNY"},//字符串：交易的现实货币类型，按照ISO 4217:1996国际标准，例如人民币类型表示为:"CNY"，美元类型表示为"USD"等 
			{"Payment_Type", "渠道"},//字符串：支付方式 
			{"Virtual_Currency_Amount", strYuanBao}//字符串：虚拟币数量（充值的虚拟币数量） 
		});
		
		GameUtils.doDebug("AnalyticsChargeRequest_" + strOrderID, 0);
		GameAnalytics.getInstance().callFuncWithParam("onChargeRequest", param);
	}
	
	//记录充值成功
	public void AnalyticsChargeSuccess(string strOrderID)
	{
		// Only the order id is sent, so it must match the one given to AnalyticsChargeRequest.
		GameParam param = new GameParam(strOrderID);
		
		GameUtils.doDebug("AnalyticsChargeSuccess_" + strOrderID, 0);
		GameAnalytics.getInstance().callFuncWithParam("onChargeSuccess", param);
	}
	
	// * 记录充值失败
	public void AnalyticsChargeFail(string strOrderID, string strMsg)
	{
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Order_Id", strOrderID},
			{"Fail_Reason", strMsg}  // 字符串：充值失败原因
		});
		
		GameUtils.doDebug("AnalyticsChargeFail_" + strOrderID, 0);
		GameAnalytics.getInstance().callFuncWithParam("onChargeFail", param);
	}
	
	//	 * IOS平台特有的充值完成接口(平台在处理订单时遇到过无订单或者掉单的情况)
	public void AnalyticsChargeOnlySuccess(string strOrderID, string strOrderName, string strYMB, string strYuanBao)
	{
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Order_Id", strOrderID},//字符串：订单id 字符串长度不超过128位，唯一标识
			{"Product_Name", strOrderName},//字符串：产品名称
			{"Currency_Amount", strYMB},//字符串：现实货币数量（充值的现实货币总量）
			{"Currency_Type", "CNY"},//字符串：交易的现实货币类型，按照ISO 4217:1996国际标准，例如人民币类型表示为:"CNY"，美元类型表示为"USD"等
			{"Payment_Type", "渠道"},//字符串：支付方式
			{"Virtual_Currency_Amount", strYuanBao}//字符串：虚拟币数量（充值的虚拟币数量）
		});
		
		GameAnalytics.getInstance().callFuncWithParam("onChargeOnlySuccess", param);
	}
	
	//购买道具（虚拟货币方式）
	public void AnalyticsOnPurchase()
	{
		// All fields are fixed literals; nothing from the caller is sent.
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Item_Id", "123456"},
			{"Item_Type", "test"},
			{"Item_Count", "2"},
			{"Virtual_Currency", "1"},//字符串：支付虚拟币数量（该次购买道具所支出的虚拟币数量）
			{"Currency_Type", "gold"}
		});
		
		GameAnalytics.getInstance().callFuncWithParam("onPurchase", param);
	}
	
	//使用道具
	public void AnalyticsOnUse()
	{
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Item_Id", "123456"},
			{"Item_Type", "test"},
			{"Item_Count", "2"},
			{"Use_Reason", "test"}
		});

		GameAnalytics.getInstance().callFuncWithParam("onUse", param);
	}
	
	//获赠道具
	public void AnalyticsOnReward()
	{
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Item_Id", "123456"},
			{"Item_Type", "test"},
			{"Item_Count", "2"},
			{"Use_Reason", "test"}
		});

		GameAnalytics.getInstance().callFuncWithParam("onReward", param);
	}
	
	//开始关卡
	public void AnalyticsStartLevel()
	{
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Level_Id", "123456"},
			{"Seq_Num", Convert.ToString(1)}
		});
		
		GameAnalytics.getInstance().callFuncWithParam("startLevel", param);
	}
	
	//通关
	public void AnalyticsFinishLevel(int levelID)
	{
		GameParam param = new GameParam(levelID);
		GameAnalytics.getInstance().callFuncWithParam("finishLevel", param);
	}
	
	//挂关
	public void AnalyticsFailLevel()
	{
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Level_Id", "123456"},
			{"Fail_Reason", Convert.ToString(1)}
		});
		
		GameAnalytics.getInstance().callFuncWithParam("failLevel", param);
	}
	
	//开始任务
	public void AnalyticsStartTask(string taskID)
	{
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Task_Id", taskID},
			{"Task_Type", Convert.ToString(0)}
		});
		GameAnalytics.getInstance().callFuncWithParam("startTask", param);
	}
	
	//完成任务
	public void AnalyticsFinishTask(string taskID)
	{
		GameParam param = new GameParam(taskID);
		GameAnalytics.getInstance().callFuncWithParam("finishTask", param);
	}
	
	//任务失败
	public void AnalyticsFailTask(string taskID)
	{
		GameParam param = new GameParam(new Dictionary<string, string>()
		                                {
			{"Task_Id", taskID},
			{"Fail_Reason", "test"}
		});
		
		GameAnalytics.getInstance().callFuncWithParam("failTask", param);
	}

	#region 崩溃报告系统
	//UnityCrashSystem
	/// <summary>
	/// 在玩家或账户操作之后至少调用一次，此接口后会将记录当前玩家的userID
	/// identifier:玩家的userID，需要确保每个账户这个值不同，userID最终显示在U-CSS报告中
	/// </summary>
	public void setUserIdentifier(string identifier)
	{
		// Called from the code 2 login-success branch with the SDK account id.
		_instance = game.GameCrash.getInstance();
		_instance.setUserIdentifier(identifier);
	}
	
	/// <summary>
	/// 调用此接口报告自定义错误信息,当发送的字符串大小超过1MB时，将被截断到1MB。
	/// message:错误信息
	/// exception:可选字段，人为导致错误时需要此字段，更提供详细信息,否则设置为""
	/// </summary>
	public void reportException(string message, string exception)
	{
		_instance = game.GameCrash.getInstance();
		_instance.reportException(message, exception);
	}
	
	/// <summary>
	/// 调用此接口记录面包屑类型的信息信息，记录app操作过程，如果app crash，最后一次操作过程将显示在报告中
	/// breadcrumb:操作过程字符串。如果传递一个值大于2048个字节的参数，它将被截断为2048
	/// </summary>
	public void leaveBreadcrumb(string breadcrumb)
	{
		_instance = game.GameCrash.getInstance();
		_instance.leaveBreadcrumb(breadcrumb);
	}
	#endregion

}
