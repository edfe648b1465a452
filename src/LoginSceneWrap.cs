/*
 * Exposes LoginScene to Lua through the ToLua binding. Register declares the class with Base as
 * its parent and binds each Lua-visible name to a static callback here. Every callback receives
 * the raw Lua state pointer, reads its arguments from the Lua stack, forwards the call to
 * LoginScene, pushes any result and returns how many values it pushed. Instance calls expect the
 * LoginScene object at stack slot 1, as a Lua colon call supplies it, with further arguments from
 * slot 2 on. Any exception thrown inside a callback is caught and turned into a Lua error by
 * toluaL_exception.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

public class LoginSceneWrap
{
	public static void Register(LuaState L)
	{
		// Passing typeof(Base) as the second type lets Lua code reach Base members through a
		// LoginScene. Every RegFunction and RegVar below must run before EndClass closes the
		// class.
		L.BeginClass(typeof(LoginScene), typeof(Base));
		L.RegFunction("getUDID", new LuaCSFunction(LoginSceneWrap.getUDID));
		L.RegFunction("OnBtnNoticeClose", new LuaCSFunction(LoginSceneWrap.OnBtnNoticeClose));
		L.RegFunction("OnBtnAddQunClick", new LuaCSFunction(LoginSceneWrap.OnBtnAddQunClick));
		L.RegFunction("SetLoginNameList", new LuaCSFunction(LoginSceneWrap.SetLoginNameList));
		L.RegFunction("GetLoginNamePwList", new LuaCSFunction(LoginSceneWrap.GetLoginNamePwList));
		L.RegFunction("GetLatestLoginNamePw", new LuaCSFunction(LoginSceneWrap.GetLatestLoginNamePw));
		L.RegFunction("SetLoginNamePw", new LuaCSFunction(LoginSceneWrap.SetLoginNamePw));
		L.RegFunction("SetLoginNameServer", new LuaCSFunction(LoginSceneWrap.SetLoginNameServer));
		L.RegFunction("GetLoginServerByName", new LuaCSFunction(LoginSceneWrap.GetLoginServerByName));
		L.RegFunction("GetDevisionID", new LuaCSFunction(LoginSceneWrap.GetDevisionID));
		L.RegFunction("CheckText", new LuaCSFunction(LoginSceneWrap.CheckText));
		L.RegFunction("StartGame", new LuaCSFunction(LoginSceneWrap.StartGame));
		L.RegFunction("SDKLogin", new LuaCSFunction(LoginSceneWrap.SDKLogin));
		L.RegFunction("IsLogined", new LuaCSFunction(LoginSceneWrap.IsLogined));
		L.RegFunction("IsHasFunction", new LuaCSFunction(LoginSceneWrap.IsHasFunction));
		L.RegFunction("SDKLogout", new LuaCSFunction(LoginSceneWrap.SDKLogout));
		// Routes Lua's == on these objects to op_Equality, which applies Unity's object
		// comparison.
		L.RegFunction("__eq", new LuaCSFunction(LoginSceneWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter callback with a setter callback, and Lua reads and writes of
		// the named field are sent to them.
		L.RegVar("strLoginLua", new LuaCSFunction(LoginSceneWrap.get_strLoginLua), new LuaCSFunction(LoginSceneWrap.set_strLoginLua));
		L.RegVar("noticePanel", new LuaCSFunction(LoginSceneWrap.get_noticePanel), new LuaCSFunction(LoginSceneWrap.set_noticePanel));
		L.RegVar("noticeInfo_Text", new LuaCSFunction(LoginSceneWrap.get_noticeInfo_Text), new LuaCSFunction(LoginSceneWrap.set_noticeInfo_Text));
		L.RegVar("AddQunBtn", new LuaCSFunction(LoginSceneWrap.get_AddQunBtn), new LuaCSFunction(LoginSceneWrap.set_AddQunBtn));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method so that ahead-of-time compiled builds can hand it to
	/// native Lua as a callback. Every callback below carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getUDID(IntPtr L)
	{
		int result;
		try
		{
			// LoginScene.getUDID is static, so no instance is taken and the call must pass exactly
			// zero arguments. CheckArgsCount raises a Lua error otherwise.
			ToLua.CheckArgsCount(L, 0);
			string s = LoginScene.getUDID();
			LuaDLL.lua_pushstring(L, s);
			// The return value tells Lua how many results were pushed: 1 here, and 0 for the void
			// calls below.
			result = 1;
		}
		catch (Exception e)
		{
			// toluaL_exception converts the caught exception into a Lua error, so the exception
			// does not propagate out of the callback.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBtnNoticeClose(IntPtr L)
	{
		int result;
		try
		{
			// A count of 1 is the LoginScene instance alone, as passed by a call such as
			// scene:OnBtnNoticeClose(). CheckObject raises an error if slot 1 is not a LoginScene.
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			loginScene.OnBtnNoticeClose();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBtnAddQunClick(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			loginScene.OnBtnAddQunClick();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLoginNameList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			loginScene.SetLoginNameList();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLoginNamePwList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			List<KeyValuePair<string, string>> loginNamePwList = loginScene.GetLoginNamePwList();
			// The list goes through PushObject as a reference to the C# list. GetLatestLoginNamePw
			// instead pushes its single pair through PushValue, because KeyValuePair is a struct.
			ToLua.PushObject(L, loginNamePwList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLatestLoginNamePw(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			KeyValuePair<string, string> latestLoginNamePw = loginScene.GetLatestLoginNamePw();
			ToLua.PushValue(L, latestLoginNamePw);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLoginNamePw(IntPtr L)
	{
		int result;
		try
		{
			// Three slots are expected: the instance, then the name and the password as Lua
			// strings. CheckString rejects values of other types.
			ToLua.CheckArgsCount(L, 3);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			string text = ToLua.CheckString(L, 2);
			string password = ToLua.CheckString(L, 3);
			loginScene.SetLoginNamePw(text, password);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLoginNameServer(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			string text = ToLua.CheckString(L, 2);
			// luaL_checknumber returns a double, and the cast truncates toward zero, so 2.9
			// becomes server 2 and -1.5 becomes -1. Values beyond the int range are not checked,
			// and under C# rules they give an unspecified result.
			int server = (int)LuaDLL.luaL_checknumber(L, 3);
			loginScene.SetLoginNameServer(text, server);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLoginServerByName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			string text = ToLua.CheckString(L, 2);
			int loginServerByName = loginScene.GetLoginServerByName(text);
			// The int from LoginScene goes back to Lua as a Lua integer.
			LuaDLL.lua_pushinteger(L, loginServerByName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDevisionID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			string devisionID = loginScene.GetDevisionID();
			LuaDLL.lua_pushstring(L, devisionID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckText(IntPtr L)
	{
		int result;
		try
		{
			// Five slots are expected: the instance, the text, then lowLimit, highLimit and num in
			// that order from slots 3 to 5. Each number is truncated to int in the same way as in
			// SetLoginNameServer.
			ToLua.CheckArgsCount(L, 5);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			string text = ToLua.CheckString(L, 2);
			int lowLimit = (int)LuaDLL.luaL_checknumber(L, 3);
			int highLimit = (int)LuaDLL.luaL_checknumber(L, 4);
			int num = (int)LuaDLL.luaL_checknumber(L, 5);
			// The integer returned by LoginScene.CheckText is passed to Lua unchanged, and this
			// wrapper does not interpret it.
			int checkResult = loginScene.CheckText(text, lowLimit, highLimit, num);
			LuaDLL.lua_pushinteger(L, checkResult);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartGame(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			loginScene.StartGame();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SDKLogin(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			loginScene.SDKLogin();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsLogined(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			bool flag = loginScene.IsLogined();
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsHasFunction(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are expected: the instance and the name string given to IsHasFunction.
			ToLua.CheckArgsCount(L, 2);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			string func = ToLua.CheckString(L, 2);
			bool flag = loginScene.IsHasFunction(func);
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SDKLogout(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoginScene loginScene = (LoginScene)ToLua.CheckObject(L, 1, typeof(LoginScene));
			loginScene.SDKLogout();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// Both operands are fetched with ToObject, which does no type check. A value that is
			// not a UnityEngine.Object makes the cast throw, and the catch turns that into a Lua
			// error.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Comparing as UnityEngine.Object uses Unity's overloaded ==, under which a destroyed
			// object also compares equal to null.
			bool value = obj == obj2;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_strLoginLua(IntPtr L)
	{
		int result;
		try
		{
			// strLoginLua is static, so the getter reads no stack slot and ignores whatever Lua
			// passed.
			LuaDLL.lua_pushstring(L, LoginScene.strLoginLua);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_noticePanel(IntPtr L)
	{
		// obj is declared before the try so that the catch can tell whether slot 1 held nil.
		object obj = null;
		int result;
		try
		{
			// If slot 1 is nil, obj and loginScene stay null and reading noticePanel throws. The
			// catch then reports the indexing message rather than the raw exception text.
			obj = ToLua.ToObject(L, 1);
			LoginScene loginScene = (LoginScene)obj;
			GameObject o = loginScene.noticePanel;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			// A non-nil target that fails, for example one that is not a LoginScene, keeps the
			// exception's own message.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index noticePanel on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_noticeInfo_Text(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LoginScene loginScene = (LoginScene)obj;
			Text o = loginScene.noticeInfo_Text;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			// As in get_noticePanel, the nil case names the field that was being indexed.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index noticeInfo_Text on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AddQunBtn(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LoginScene loginScene = (LoginScene)obj;
			Button o = loginScene.AddQunBtn;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			// The message names AddQunBtn, so the Lua error points at this field when the scene
			// object was nil.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index AddQunBtn on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_strLoginLua(IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 holds whatever Lua indexed and is unused for this static field, so the new
			// value comes from slot 2.
			string strLoginLua = ToLua.CheckString(L, 2);
			LoginScene.strLoginLua = strLoginLua;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_noticePanel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LoginScene loginScene = (LoginScene)obj;
			// CheckUnityObject verifies the type in slot 2 before the assignment, so a value of
			// the wrong type raises an error and leaves the field unchanged.
			GameObject noticePanel = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			loginScene.noticePanel = noticePanel;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index noticePanel on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_noticeInfo_Text(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LoginScene loginScene = (LoginScene)obj;
			// The same check-then-assign order holds for the Text field.
			Text noticeInfo_Text = (Text)ToLua.CheckUnityObject(L, 2, typeof(Text));
			loginScene.noticeInfo_Text = noticeInfo_Text;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index noticeInfo_Text on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AddQunBtn(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LoginScene loginScene = (LoginScene)obj;
			// As with the other setters, the type check on slot 2 runs before the assignment.
			Button addQunBtn = (Button)ToLua.CheckUnityObject(L, 2, typeof(Button));
			loginScene.AddQunBtn = addQunBtn;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index AddQunBtn on a nil value" : e.Message);
		}
		return result;
	}
}
