/// <summary>
/// Exposes AwardInfoTitle to Lua through ToLua: Register builds a Lua class table whose method
/// names and field accessors all point at the static callbacks below. Each callback receives only
/// the raw Lua state pointer, reads its arguments from stack slots starting at 1 (the instance,
/// when called with colon syntax), calls the matching AwardInfoTitle member, and returns how many
/// values it pushed. Methods and setters return 0, while getters and the equality check return 1.
/// An exception raised during argument checks or the call itself is caught and passed to
/// toluaL_exception rather than escaping into native Lua code, so every callback has the same
/// try/catch shape.
/// </summary>
public class AwardInfoTitleWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table for AwardInfoTitle with BaseTitle as its base, so names not
		// registered here resolve through BaseTitle's registration; every RegFunction and RegVar
		// below sits between this call and EndClass.
		L.BeginClass(typeof(AwardInfoTitle), typeof(BaseTitle), null);
		// Each RegFunction binds a Lua-visible name to one static callback; scripts look members
		// up by this exact string, including its casing, so the string and not the C# method name
		// is what Lua code must use.
		L.RegFunction("ShowMatchAwardByType", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowMatchAwardByType));
		L.RegFunction("showMenghuoAward", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.showMenghuoAward));
		L.RegFunction("ShowDebrisInfo", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowDebrisInfo));
		L.RegFunction("ShowEquipInfo", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowEquipInfo));
		L.RegFunction("ShowToolInfo", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowToolInfo));
		L.RegFunction("ShowUpItemInfo", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowUpItemInfo));
		L.RegFunction("ShowCoinInfo", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowCoinInfo));
		L.RegFunction("ShowYuanBaoInfo", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowYuanBaoInfo));
		L.RegFunction("ShowAchievement", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowAchievement));
		L.RegFunction("ShowJiangBeiInfo", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowJiangBeiInfo));
		L.RegFunction("ShowPayInfo", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.ShowPayInfo));
		L.RegFunction("Hide", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.Hide));
		// __eq is the Lua metamethod for ==, so Lua comparisons of two of these objects go to
		// op_Equality and use Unity's object equality instead of Lua reference identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.op_Equality));
		// __tostring reuses ToLua's shared op_ToString instead of a callback defined in this
		// class.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter and a setter under one field name, so reading title.goBgBottom in
		// Lua runs get_goBgBottom and assigning it runs set_goBgBottom; all eleven fields
		// registered here have both.
		L.RegVar("goBgBottom", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_goBgBottom), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_goBgBottom));
		L.RegVar("goBgTop", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_goBgTop), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_goBgTop));
		L.RegVar("goAwardPanel", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_goAwardPanel), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_goAwardPanel));
		L.RegVar("goItemAwardPanel", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_goItemAwardPanel), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_goItemAwardPanel));
		L.RegVar("tfContent", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_tfContent), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_tfContent));
		L.RegVar("textName", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_textName), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_textName));
		L.RegVar("textInfo", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_textInfo), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_textInfo));
		L.RegVar("textItemTitle", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_textItemTitle), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_textItemTitle));
		L.RegVar("textItemName", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_textItemName), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_textItemName));
		L.RegVar("textItemIntro", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_textItemIntro), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_textItemIntro));
		L.RegVar("blnDestroy", new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.get_blnDestroy), new LuaInterface.LuaCSFunction(AwardInfoTitleWrap.set_blnDestroy));
		// Closes the class table opened by BeginClass, ending the block of registrations for
		// AwardInfoTitle.
		L.EndClass();
	}
	/// <summary>
	/// MonoPInvokeCallback marks the static method as one native Lua code may call through a
	/// LuaCSFunction delegate, which ahead-of-time compiled platforms need; every callback in this
	/// class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowMatchAwardByType(System.IntPtr L)
	{
		int result;
		try
		{
			// Expects exactly five stack values, the instance plus four arguments, as in
			// title:ShowMatchAwardByType(3, 1, map, 0); a dot call such as
			// title.ShowMatchAwardByType(3, 1, map, 0) supplies only four and is rejected before
			// anything is read.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			// luaL_checknumber raises a Lua error for a non-number; the double it returns is cast
			// to int, which truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
			int matchid = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int showtype = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// The map argument is fetched with CheckObject, the same path used for the instance,
			// whereas the Transform arguments in the other callbacks go through CheckUnityObject.
			MapClass mapClass = (MapClass)LuaInterface.ToLua.CheckObject(L, 4, typeof(MapClass));
			int idx = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			// The call runs on the instance from slot 1 with the converted values; an exception
			// thrown inside it lands in the same catch as a bad argument.
			awardInfoTitle.ShowMatchAwardByType(matchid, showtype, mapClass, idx);
			// Returning 0 tells Lua this call pushes no results.
			result = 0;
		}
		catch (System.Exception e)
		{
			// toluaL_exception receives the caught exception with no custom message, and its
			// return value becomes this callback's result, so the failure surfaces on the Lua side
			// instead of as an unhandled C# exception.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// The Lua name showMenghuoAward keeps the lowercase first letter of the C# method, so Lua code
	/// must call it with that exact casing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int showMenghuoAward(System.IntPtr L)
	{
		int result;
		try
		{
			// Four stack values: the instance, then id, num and day, each read as a number and
			// truncated to int.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int id = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int day = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			awardInfoTitle.showMenghuoAward(id, num, day);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowDebrisInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// ShowDebrisInfo, ShowEquipInfo, ShowToolInfo and ShowUpItemInfo share one layout: the
			// instance, then id, num and shadow as truncated ints, then a Transform in slot 5.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int id = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int shadow = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			// CheckUnityObject checks slot 5 against UnityEngine.Transform; a value of another
			// type fails the check and ends in the catch below without the method being called.
			UnityEngine.Transform tfTitle = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 5, typeof(UnityEngine.Transform));
			// Arguments are handed over in stack order, so shadow is the fourth Lua value counting
			// the instance and the Transform is the fifth.
			awardInfoTitle.ShowDebrisInfo(id, num, shadow, tfTitle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowEquipInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// Same five-slot layout as ShowDebrisInfo; only the AwardInfoTitle method called at
			// the end differs.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int id = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int shadow = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			UnityEngine.Transform tfTitle = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 5, typeof(UnityEngine.Transform));
			awardInfoTitle.ShowEquipInfo(id, num, shadow, tfTitle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowToolInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// Same five-slot layout as ShowDebrisInfo: instance, id, num, shadow, Transform.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int id = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int shadow = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			UnityEngine.Transform tfTitle = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 5, typeof(UnityEngine.Transform));
			awardInfoTitle.ShowToolInfo(id, num, shadow, tfTitle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowUpItemInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// Same five-slot layout as ShowDebrisInfo; the count check runs first, so a missing
			// Transform fails here before any slot is read.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int id = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int shadow = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			UnityEngine.Transform tfTitle = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 5, typeof(UnityEngine.Transform));
			awardInfoTitle.ShowUpItemInfo(id, num, shadow, tfTitle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowCoinInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// Four stack values here: the instance, value, num, then the Transform in slot 4
			// rather than 5, since this method takes no shadow argument.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int value = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Transform tfTitle = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 4, typeof(UnityEngine.Transform));
			awardInfoTitle.ShowCoinInfo(value, num, tfTitle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowYuanBaoInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// ShowYuanBaoInfo, ShowAchievement, ShowJiangBeiInfo and ShowPayInfo use the same
			// four-slot layout as ShowCoinInfo; num and num2 come from slots 2 and 3 in that
			// order.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Transform tfTitle = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 4, typeof(UnityEngine.Transform));
			awardInfoTitle.ShowYuanBaoInfo(num, num2, tfTitle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowAchievement(System.IntPtr L)
	{
		int result;
		try
		{
			// Same four-slot layout as ShowYuanBaoInfo, with the Transform checked in slot 4.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Transform tfTitle = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 4, typeof(UnityEngine.Transform));
			awardInfoTitle.ShowAchievement(num, num2, tfTitle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowJiangBeiInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// Same four-slot layout as ShowYuanBaoInfo; both numbers are truncated to int before
			// the call.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Transform tfTitle = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 4, typeof(UnityEngine.Transform));
			awardInfoTitle.ShowJiangBeiInfo(num, num2, tfTitle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowPayInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// Same four-slot layout as ShowYuanBaoInfo; a failure in any of the three checks skips
			// the call entirely.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int num2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Transform tfTitle = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 4, typeof(UnityEngine.Transform));
			awardInfoTitle.ShowPayInfo(num, num2, tfTitle);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Hide(System.IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is expected, so title:Hide() passes exactly one value and any
			// extra argument fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)LuaInterface.ToLua.CheckObject(L, 1, typeof(AwardInfoTitle));
			// Hide takes nothing beyond the instance itself.
			awardInfoTitle.Hide();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject converts without a type check; the cast to UnityEngine.Object throws if
			// either operand maps to some other kind of object, which lands in the catch.
			UnityEngine.Object @object = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object object2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed Unity object compares
			// equal to null, and two Lua values wrapping the same Unity object compare equal.
			bool b = @object == object2;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed onto the stack, so the result count is 1.
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Getters skip the count and type checks the methods use: slot 1 is read with ToObject and
	/// cast directly to AwardInfoTitle.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_goBgBottom(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Slot 1 holds the value being indexed; a field read such as title.goBgBottom passes
			// only that value to the getter.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 was nil, obj is null and this cast succeeds, so the NullReferenceException
			// comes from the field read on the next line; a non-null value of the wrong type
			// throws InvalidCastException here instead.
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.GameObject goBgBottom = awardInfoTitle.goBgBottom;
			// Push places the GameObject on the stack as the single result, matching the return
			// value of 1.
			LuaInterface.ToLua.Push(L, goBgBottom);
			result = 1;
		}
		catch (System.Exception e)
		{
			// The message depends on obj: when slot 1 was nil the caller sees "attempt to index
			// goBgBottom on a nil value", otherwise the exception's own message is kept, such as
			// the invalid cast text.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goBgBottom on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_goBgTop(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.GameObject goBgTop = awardInfoTitle.goBgTop;
			LuaInterface.ToLua.Push(L, goBgTop);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goBgTop on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_goAwardPanel(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.GameObject goAwardPanel = awardInfoTitle.goAwardPanel;
			LuaInterface.ToLua.Push(L, goAwardPanel);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goAwardPanel on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_goItemAwardPanel(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.GameObject goItemAwardPanel = awardInfoTitle.goItemAwardPanel;
			LuaInterface.ToLua.Push(L, goItemAwardPanel);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goItemAwardPanel on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_tfContent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.Transform tfContent = awardInfoTitle.tfContent;
			LuaInterface.ToLua.Push(L, tfContent);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tfContent on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_textName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			// Text components are pushed through ToLua.Push the same way as the GameObject fields;
			// only the declared type of the field differs.
			UnityEngine.UI.Text textName = awardInfoTitle.textName;
			LuaInterface.ToLua.Push(L, textName);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textName on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_textInfo(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.UI.Text textInfo = awardInfoTitle.textInfo;
			LuaInterface.ToLua.Push(L, textInfo);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textInfo on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_textItemTitle(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.UI.Text textItemTitle = awardInfoTitle.textItemTitle;
			LuaInterface.ToLua.Push(L, textItemTitle);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textItemTitle on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_textItemName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.UI.Text textItemName = awardInfoTitle.textItemName;
			LuaInterface.ToLua.Push(L, textItemName);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textItemName on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_textItemIntro(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.UI.Text textItemIntro = awardInfoTitle.textItemIntro;
			LuaInterface.ToLua.Push(L, textItemIntro);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textItemIntro on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_blnDestroy(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			// blnDestroy is a plain bool, so it is pushed with lua_pushboolean rather than
			// ToLua.Push.
			bool blnDestroy = awardInfoTitle.blnDestroy;
			LuaInterface.LuaDLL.lua_pushboolean(L, blnDestroy);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index blnDestroy on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setters mirror the getters: slot 1 is the instance read without a type check, slot 2 is the
	/// new value, and nothing is returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_goBgBottom(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			// The new value must pass CheckUnityObject as a GameObject before the field is
			// touched, so a rejected value leaves goBgBottom as it was.
			UnityEngine.GameObject goBgBottom = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			awardInfoTitle.goBgBottom = goBgBottom;
			result = 0;
		}
		catch (System.Exception e)
		{
			// Same nil-instance message rule as the getter; with a non-null instance, a failed
			// type check on slot 2 reports the check's own message.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goBgBottom on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_goBgTop(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.GameObject goBgTop = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			awardInfoTitle.goBgTop = goBgTop;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goBgTop on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_goAwardPanel(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.GameObject goAwardPanel = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			awardInfoTitle.goAwardPanel = goAwardPanel;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goAwardPanel on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_goItemAwardPanel(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.GameObject goItemAwardPanel = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			awardInfoTitle.goItemAwardPanel = goItemAwardPanel;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goItemAwardPanel on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_tfContent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			// tfContent takes a Transform, while the text fields below take UnityEngine.UI.Text;
			// each setter checks slot 2 against the declared type of its own field.
			UnityEngine.Transform tfContent = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			awardInfoTitle.tfContent = tfContent;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tfContent on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_textName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.UI.Text textName = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			awardInfoTitle.textName = textName;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textName on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_textInfo(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.UI.Text textInfo = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			awardInfoTitle.textInfo = textInfo;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textInfo on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_textItemTitle(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.UI.Text textItemTitle = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			awardInfoTitle.textItemTitle = textItemTitle;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textItemTitle on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_textItemName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.UI.Text textItemName = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			awardInfoTitle.textItemName = textItemName;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textItemName on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_textItemIntro(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			UnityEngine.UI.Text textItemIntro = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			awardInfoTitle.textItemIntro = textItemIntro;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textItemIntro on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_blnDestroy(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AwardInfoTitle awardInfoTitle = (AwardInfoTitle)obj;
			// The value is read with luaL_checkboolean instead of CheckUnityObject, since
			// blnDestroy is a bool and not a Unity object.
			bool blnDestroy = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// As with the other setters, the field changes only after the instance cast and the
			// value read have both succeeded.
			awardInfoTitle.blnDestroy = blnDestroy;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index blnDestroy on a nil value");
		}
		return result;
	}
}
